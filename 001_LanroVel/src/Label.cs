namespace LanroVel
{
    /// <summary>
    /// 操作类型
    /// </summary>
    public enum Actions
    {
        [System.ComponentModel.Description("SYSTEM_EVENT")]
        SYSTEM_EVENT = 1000,
        [System.ComponentModel.Description("ADD_USER")]
        ADD_USER = 2000,
        [System.ComponentModel.Description("EDIT_USER")]
        EDIT_USER = 2001,
        [System.ComponentModel.Description("LOCK_USER")]
        LOCK_USER = 2002,
        [System.ComponentModel.Description("UNLOCK_USER")]
        UNLOCK_USER = 2003,
        [System.ComponentModel.Description("CHANGE_PASSWORD")]
        CHANGE_PASSWORD = 2004,
        [System.ComponentModel.Description("LOGIN")]
        LOGIN = 2005,
        [System.ComponentModel.Description("LOGOUT")]
        LOGOUT = 2006,
        [System.ComponentModel.Description("ADD_MEANING")]
        ADD_MEANING = 2007,
        [System.ComponentModel.Description("EDIT_MEANING")]
        EDIT_MEANING = 2008,
        [System.ComponentModel.Description("CHANGE_USER_MEANING")]
        CHANGE_USER_MEANING = 2009,
        [System.ComponentModel.Description("DELETE_MEANING")]
        DELETE_MEANING = 2010,
        [System.ComponentModel.Description("CHANGE_RIGHTS")]
        CHANGE_RIGHTS = 2011,
        [System.ComponentModel.Description("CHANGE_SECURITY_POLICY")]
        CHANGE_SECURITY_POLICY = 2012,
        [System.ComponentModel.Description("CHANGE_SYSTEM_OPTINOS")]
        CHANGE_SYSTEM_OPTINOS = 2013,
        [System.ComponentModel.Description("CONFIGURE_DEVICE")]
        CONFIGURE_DEVICE = 3000,
        [System.ComponentModel.Description("DOWNLOAD_DATA")]
        DOWNLOAD_DATA = 3001,
        [System.ComponentModel.Description("SAVE_DATA")]
        SAVE_DATA = 3002,
        [System.ComponentModel.Description("SIGN_DATA")]
        SIGN_DATA = 3003,
        [System.ComponentModel.Description("IMPORT_DATA")]
        IMPORT_DATA = 3004,
        [System.ComponentModel.Description("EXPORT_DATA")]
        EXPORT_DATA = 3008,
        [System.ComponentModel.Description("DELETE_RECORD")]
        DELETE_RECORD = 3005,
        [System.ComponentModel.Description("CARLIBRAYTION")]
        CARLIBRAYTION = 3006,
        [System.ComponentModel.Description("QUICKFORMAT")]
        QUICKFORMAT = 3007,
        [System.ComponentModel.Description("FIRMWAREUPGRADE")]
        FIRMWAREUPGRADE = 3009,
    }

    /// <summary>
    /// 用户权限
    /// </summary>
    public enum Permissions
    {
        [System.ComponentModel.Description("CONFIGURE_DEVICE")]
        CONFIGURE_DEVICE,
        [System.ComponentModel.Description("SIGN_DATA")]
        SIGN_DATA,
        [System.ComponentModel.Description("CHANGE_OPTIONS")]
        CHANGE_OPTIONS,
        [System.ComponentModel.Description("DELETE_DATA")]
        DELETE_DATA,
        [System.ComponentModel.Description("VIEW_AUDIT_TRAIL")]
        VIEW_AUDIT_TRAIL
    }
    /// <summary>
    /// 权限含义
    /// </summary>
    public enum Meanings
    {
        [System.ComponentModel.Description("CHECK")]
        CHECK,
        [System.ComponentModel.Description("APPROVE")]
        APPROVE,
        [System.ComponentModel.Description("INVALID")]
        INVALID
    }



    /// <summary>
    /// 选中目录
    /// </summary>
    public enum EMenuType
    {
        None,
        /// <summary>
        /// 概要
        /// </summary>
        Summary,
        /// <summary>
        /// 配置
        /// </summary>
        Configure,
        /// <summary>
        /// 记录
        /// </summary>
        History,
        /// <summary>
        /// 审计追踪
        /// </summary>
        FDA,
        /// <summary>
        /// 偏好设置
        /// </summary>
        Preference,
        /// <summary>
        /// 校准
        /// </summary>
        Carlibration,
        /// <summary>
        /// 帮助
        /// </summary>
        Help,
        /// <summary>
        /// 关于
        /// </summary>
        About
    }


}

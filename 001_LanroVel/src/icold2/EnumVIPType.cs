namespace LanroVel.icold2
{
    /// <summary>
    /// 增值方案
    /// </summary>
    public enum EnumVIPType
    {
        #region 海外 对应 .联网版本升级增值 产品 的 方案 IDVip
        /// <summary>
        /// 无
        /// </summary>
        NONE = 0,
        /// <summary>
        /// 基础版
        /// </summary>
        BASE = 3004,
        /// <summary>
        /// 高级版
        /// </summary>
        SENIOR = 3005,
        #endregion
    }
}

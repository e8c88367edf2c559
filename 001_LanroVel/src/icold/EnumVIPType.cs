namespace LanroVel.icold
{
    /// <summary>
    /// 增值方案
    /// </summary>
    public enum EnumVIPType
    {
        #region 海外
        /// <summary>
        /// 无
        /// </summary>
        NONE = 0,
        /// <summary>
        /// 基础版
        /// </summary>
        BASE = 1,
        /// <summary>
        /// 基础试用版
        /// </summary>
        BASE_PROBATION = 2,
        /// <summary>
        /// 高级版
        /// </summary>
        SENIOR = 3,
        /// <summary>
        /// 高级试用版
        /// </summary>
        SENIOR_PROBATION = 4,
        #endregion
    }
}

namespace LanroVel.icold.Const
{
    /// <summary>
    /// HttpTimeout is in milliseconds because it is assigned to HttpWebRequest.Timeout, so 20000
    /// means 20 seconds.
    /// </summary>
    class Const
    {

        /// <summary>
        /// Http请求超时时间
        /// </summary>
        public const int HttpTimeout = 20000;

        /// <summary>
        /// 时间转换
        /// </summary>
        public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
    }
}

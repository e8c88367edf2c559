namespace LanroVel.Models.CommonFile.FileConvert
{
    /// <summary>
    /// 应用程序类型
    /// </summary>
    public enum EnumAppName { 
        QUAVOTIA,LanroVel,GaltetorLog
    }
    /// <summary>
    /// 数据格式
    /// </summary>
    public enum EnumDataFormat
    {
        Private=1,
        Json=2,
    }
    /// <summary>
    /// 加密方式
    /// </summary>
    public enum EnumDataEncrypt
    {
        /// <summary>
        /// 无加密
        /// </summary>
        NoEncrypt=0,
        /// <summary>
        /// 自研私
        /// </summary>
        Private1=1,
        /// <summary>
        /// AES
        /// </summary>
        Aes=2
    }
    /// <summary>
    /// 压缩方式
    /// </summary>
    public enum EnumDataCompress
    {
        /// <summary>
        /// 无压缩
        /// </summary>
        NoCompress=0,
        /// <summary>
        /// 压缩zip
        /// </summary>
        Zip=1,
        /// <summary>
        /// 压缩7z
        /// </summary>
        SevenZ=2
    }


}

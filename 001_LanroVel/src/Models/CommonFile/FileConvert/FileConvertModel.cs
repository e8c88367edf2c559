namespace LanroVel.Models.CommonFile.FileConvert
{
    /// <summary>
    /// 应用程序类型
    /// </summary>
    public enum EnumAppName { 
        QUAVOTIA,LanroVel,GaltetorLog
    }
}

namespace LanroVel.Report
{
    /// <summary>
    /// 报告的固定定义
    /// </summary>
    public class Define
    {
        /// <summary>
        /// 曲线图临时文件
        /// </summary>
        public static string GraphFileName
        {
            get { return Appliance.StartupPath + "\\tmp.bmp"; }
        }
    }
}

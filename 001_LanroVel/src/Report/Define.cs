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
            get { return System.IO.Path.Combine(Appliance.StartupPath, "tmp.bmp"); }
        }
    }
}

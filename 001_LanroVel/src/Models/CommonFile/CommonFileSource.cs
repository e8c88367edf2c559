namespace LanroVel.Models.CommonFile
{
    /// <summary>
    /// 文件来源
    /// </summary>
    public enum CommonFileSource { 
        /// <summary>
        /// Windows
        /// </summary>
         Windows=1,
        /// <summary>
        /// Mac
        /// </summary>
         Mac=2,
        /// <summary>
        /// Linux
        /// </summary>
         Linux=3,
        /// <summary>
        /// Android
        /// </summary>
         Android=4,
        /// <summary>
        /// iOS
        /// </summary>
         iOS=5,
        /// <summary>
        /// Web
        /// </summary>
         Web=6
    }



}

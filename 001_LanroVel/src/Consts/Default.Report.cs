namespace LanroVel.Consts
{
    /// <summary>
    /// Excel 报告的文件信息（文档属性）
    /// </summary>
    public partial class Default
    {
        public static string FileCompany => Public.companyName;
        public static string FileAuthor => Segment.Name;
        public static string FileApplicationName => Segment.AppVerName;
        public static string FileLastServer => Segment.Name;
        public static string FileComments => Segment.WebsiteUrl;
        public static string FileTitle => T._("数据报告");
        public static string FileSubject => T._("数据报告");
    }
}

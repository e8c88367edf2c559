namespace LanroVel.Conf
{
    /// <summary>
    /// 通用设置：界面语言、日期和时间格式
    /// </summary>
    public class General
    {
        public string UILanguage { get; set; }
        public string DateFormat { get; set; }
        public string TimeFormat { get; set; }
    }
}

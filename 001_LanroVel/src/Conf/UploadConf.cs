namespace LanroVel.Conf
{
    /// <summary>
    /// 云平台上传配置
    /// </summary>
    public class UploadConf
    {
        public string IPAdd { get; set; } = "";
        public string Port { get; set; } = "";
        public string UserName { get; set; } = "";
        public string Password { get; set; } = "";
        public bool AutoUpload { get; set; }
        public bool DefaultUser { get; set; }
    }
}

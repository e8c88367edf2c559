namespace LanroVel.Conf
{
    /// <summary>
    /// 固件在线升级服务器
    /// </summary>
    public class OTAServer
    {
        public string Url { get; set; }
    }
}

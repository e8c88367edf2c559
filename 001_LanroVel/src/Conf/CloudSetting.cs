namespace LanroVel.Conf
{
    /// <summary>
    /// 云设置
    /// </summary>
    public class CloudSetting
    {
        /// <summary>
        /// 服务器地址（手动设置服务器时使用）
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 服务器端口
        /// </summary>
        public int Port { get; set; }
        /// <summary>
        /// 上传方式：0 手动，1 自动（EnumCloud.CloudUploadMode）
        /// </summary>
        public int UploadMode { get; set; }
        /// <summary>
        /// 是否手动设置服务器：0 否，1 是
        /// </summary>
        public int ManualSetServer { get; set; }
        /// <summary>
        /// 上传提醒
        /// </summary>
        public bool UploadRemind { get; set; }

        public static CloudSetting Default()
        {
            return new CloudSetting { Address = "", Port = 80, UploadMode = 1, ManualSetServer = 0, UploadRemind = true };
        }
    }
}

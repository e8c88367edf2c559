using System;
using System.Collections.Generic;
using System.IO;
using LanroVel.Utils;
using Newtonsoft.Json;

namespace LanroVel.Conf
{
    /// <summary>
    /// 系统配置：安全策略、云平台上传、安全邮件和固件服务器
    /// 保存在 Resource\SysConf.json，文件不存在时使用默认值
    /// </summary>
    public class SysConf
    {
        public SecurityPolicy SecurityPolicy { get; set; } = new SecurityPolicy();
        public UploadConf UploadConf { get; set; } = new UploadConf();
        public Email SecurityEmail { get; set; } = new Email();
        public List<OTAServer> OTAServers { get; set; } = new List<OTAServer>();

        public static string FilePath
        {
            get { return string.Format("{0}\\Resource\\SysConf.json", Consts.Public.BasePath); }
        }

        /// <summary>
        /// 加载系统配置
        /// </summary>
        public static void LoadSysConfig()
        {
            SysConf conf = null;
            try
            {
                if (File.Exists(FilePath))
                {
                    conf = JsonConvert.DeserializeObject<SysConf>(File.ReadAllText(FilePath));
                }
            }
            catch (Exception)
            {
            }
            conf = conf ?? new SysConf();
            Consts.Default.SecurityPolicy = conf.SecurityPolicy ?? new SecurityPolicy();
            Consts.Public.uploadConf = conf.UploadConf ?? new UploadConf();
            Consts.Public.securityEmail = conf.SecurityEmail ?? new Email();
            Consts.Public.OTAServers = conf.OTAServers ?? new List<OTAServer>();
        }

        /// <summary>
        /// 保存系统配置（安全策略或安全邮件修改后）
        /// </summary>
        public static bool Save()
        {
            try
            {
                SysConf conf = new SysConf
                {
                    SecurityPolicy = Consts.Default.SecurityPolicy,
                    UploadConf = Consts.Public.uploadConf,
                    SecurityEmail = Consts.Public.securityEmail,
                    OTAServers = Consts.Public.OTAServers,
                };
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(conf, Formatting.Indented));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

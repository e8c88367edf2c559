using System;
using System.IO;
using LanroVel.Conf;
using Newtonsoft.Json;

namespace LanroVel
{
    /// <summary>
    /// 系统设置界面用到的配置：云设置、云平台上传配置、数据库压缩
    /// </summary>
    public partial class Db
    {
        /// <summary>
        /// 读取云设置，没有保存过时返回默认值
        /// </summary>
        public static CloudSetting ReadCloudSettingConf()
        {
            string json = GetDb().ReadConfig("CloudSetting");
            return json == null ? CloudSetting.Default() : JsonConvert.DeserializeObject<CloudSetting>(json);
        }

        public static bool SaveCloudSettingConf(CloudSetting conf)
        {
            return GetDb().SaveConfig("CloudSetting", JsonConvert.SerializeObject(conf));
        }

        /// <summary>
        /// 保存云平台上传配置到 SysConf.json（SysConf.LoadSysConfig 从这里加载），并更新当前配置
        /// </summary>
        public static bool SaveUploadConf(UploadConf conf)
        {
            try
            {
                SysConf sys = null;
                if (File.Exists(SysConf.FilePath))
                {
                    sys = JsonConvert.DeserializeObject<SysConf>(File.ReadAllText(SysConf.FilePath));
                }
                sys = sys ?? new SysConf { SecurityPolicy = Consts.Default.SecurityPolicy, SecurityEmail = Consts.Public.securityEmail, OTAServers = Consts.Public.OTAServers };
                sys.UploadConf = conf;
                File.WriteAllText(SysConf.FilePath, JsonConvert.SerializeObject(sys, Formatting.Indented));
                Consts.Public.uploadConf = conf;
                return true;
            }
            catch (Exception ex)
            {
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 压缩数据库（回收删除记录占用的空间）
        /// </summary>
        public void Zip()
        {
            ExecuteNonQuery("VACUUM");
        }
    }
}

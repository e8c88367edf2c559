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
            UploadConf old = Consts.Public.uploadConf;
            Consts.Public.uploadConf = conf;
            if (SysConf.Save())
            {
                return true;
            }
            Consts.Public.uploadConf = old;
            return false;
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

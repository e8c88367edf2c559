using System;
using System.Data.SQLite;
using LanroVel.Consts;
using LanroVel.EnumCloud;
using LanroVel.Utils;

namespace LanroVel.Forms2
{
    /// <summary>
    /// 主界面：云平台。读取的数据保存后，云设置为自动上传时上传到云平台
    /// </summary>
    public partial class MainForm2
    {
        /// <summary>
        /// 在 Db.GetDb().SaveData(p) 之后调用：uploadAfterSave(p.ParameterId)。
        /// 自动上传且已登录云平台（icold2.Public.LoginUser）时上传该记录，返回是否已上传
        /// </summary>
        internal static bool uploadAfterSave(int parametersId)
        {
            if (!Segment.EnableUploadCloud() || !icold2.Public.IsCloudUserLogin()
                || icold2.Endpoint.GetCloudSetting().UploadMode != (int)CloudUploadMode.AutoUpload)
            {
                return false;
            }
            object sid = Db.ExecuteScalar("SELECT id FROM store WHERE parameters_id = @pid", new SQLiteParameter("@pid", parametersId));
            bool uploaded = false;
            try
            {
                uploaded = sid != null && CloudHelper.UploadToCloud(Convert.ToInt32(sid));
            }
            catch (Exception ex)
            {
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
            }
            if (uploaded)
            {
                logger.Info(Actions.EXPORT_DATA, T._("上传数据到云平台"), parametersId);
            }
            else
            {
                Utils.Message.ShowError(T._("上传数据到云平台失败"));
            }
            return uploaded;
        }
    }
}

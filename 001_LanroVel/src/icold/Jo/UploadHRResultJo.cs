using LanroVel.icold.Vo;
using LanroVel.icold.Models;

namespace LanroVel.icold.Jo
{
    /// <summary>
    /// 云账户API返回的json解析
    /// </summary>
    public class UploadHRResultJo : BaseResultJo
    {
        /// <summary>
        /// 批量上传返回的数组
        /// </summary>
        public HistoryRecordVo[] Records;
    }


}

using LanroVel.icold.Vo;
using LanroVel.icold.Models;

namespace LanroVel.icold.Jo
{
    /// <summary>
    /// 云账户API返回的json解析
    /// </summary>
    public class TLogFileResultJo : BaseResultJo
    {
        /// <summary>
        /// 返回的行数
        /// </summary>
        public int Total;
        /// <summary>
        /// 返回的数组Rows
        /// </summary>
        public HistoryRecordVo[] Rows;
    }


}

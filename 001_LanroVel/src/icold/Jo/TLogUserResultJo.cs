using LanroVel.icold.Vo;
using LanroVel.icold.Models;

namespace LanroVel.icold.Jo
{
    /// <summary>
    /// 云账户API返回的json解析
    /// </summary>
    public class TLogUserResultJo : BaseResultJo
    {

        /// <summary>
        /// 账户信息
        /// </summary>
        public UserVo User;
        /// <summary>
        /// 是否会员
        /// </summary>
        public TLogUserVo TlogUser;
    }


}

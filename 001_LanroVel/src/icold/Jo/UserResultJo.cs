using System;

using LanroVel.icold.Vo;
using LanroVel.icold.Models;

namespace LanroVel.icold.Jo
{
    /// <summary>
    /// 云账户API返回的json解析
    /// </summary>
    public class UserResultJo : BaseResultJo
    {

        /// <summary>
        /// 云账户token
        /// </summary>
        public String Token;
        /// <summary>
        /// 账户信息
        /// </summary>
        public UserVo User;

    }


}

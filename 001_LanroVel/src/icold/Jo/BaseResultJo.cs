using System;

using LanroVel.icold.Vo;
using LanroVel.icold.Models;

namespace LanroVel.icold.Jo
{
    /// <summary>
    /// 云账户API返回的json解析
    /// </summary>
    public class BaseResultJo
    {
        /// <summary>
        /// 是否调用接口成功
        /// </summary>
        public bool Success;
        /// <summary>
        /// 接口返回结果
        /// </summary>
        public String Result;
        /// <summary>
        /// 消息提示
        /// </summary>
        public String Msg;
        /// <summary>
        /// 批量上传消息提示
        /// </summary>
        public String[] MsgList;

    }


}

using System;

namespace LanroVel.Models
{
    /// <summary>
    /// 电子签名信息
    /// </summary>
    [Serializable]
    public class SignInfo
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Index { get; set; }
        public string Username { get; set; }
        public string Fullname { get; set; }
        /// <summary>
        /// 签注（含义）
        /// </summary>
        public string Meaning { get; set; }
        public DateTime Time { get; set; }
    }
}

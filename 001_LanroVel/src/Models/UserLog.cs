using System;

namespace LanroVel.Models
{
    /// <summary>
    /// 用户操作日志（审计追踪）
    /// </summary>
    [Serializable]
    public class UserLog
    {
        public DateTime CreatedAt { get; set; }
        public string TimeZone { get; set; }
        public string Username { get; set; }
        /// <summary>
        /// 操作（Actions 的名称）
        /// </summary>
        public string Action { get; set; }
        public string Details { get; set; }
    }
}

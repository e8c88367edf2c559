namespace LanroVel.Conf
{
    /// <summary>
    /// 安全策略
    /// </summary>
    public class SecurityPolicy
    {
        /// <summary>
        /// 无操作超时（分钟），0 表示不启用
        /// </summary>
        public int InactiveTimeout { get; set; } = 0;
        /// <summary>
        /// 密码有效期（天）
        /// </summary>
        public int PasswordExpires { get; set; } = 90;
    }
}

namespace LanroVel.icold2.Const
{
  /// <summary>
  /// Shared cloud constants. HttpTimeout is in milliseconds, so 20 * 1000 is 20 seconds.
  /// </summary>
  class Const
  {
    /// <summary>
    /// Http超时
    /// </summary>
    public const int HttpTimeout = 20 * 1000;
    /// <summary>
    /// 日期格式
    /// </summary>
    public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

    /// <summary>
    /// Values start at 1, so a default 0 matches no member.
    /// </summary>
    public enum ELoginType
    {
      /// <summary>
      /// 帐号登录(含手机/Email/帐号)
      /// </summary>
      Account = 1,
      /// <summary>
      /// 仅支持手机号登录
      /// </summary>
      Phone = 2,
      /// <summary>
      /// 仅支持Email登录
      /// </summary>
      Email = 3,
      /// <summary>
      /// 管理员登录
      /// </summary>
      Admin = 4
    }
  }
}

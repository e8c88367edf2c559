namespace LanroVel.icold2
{
  /// <summary>
  /// Codes matched in BaseResultJo.GetErrorMessage; IsSuccess compares against the literal 0 rather
  /// than SUCCESS_CODE.
  /// </summary>
  class ServerErrorCode
  {
    public const int SUCCESS_CODE = 0;
    /// <summary>
    /// 服务器内部错误
    /// </summary>
    public const int SERVER_INTERNAL_ERROR = -1000;
    /// <summary>
    /// 用户不存在
    /// </summary>
    public const int USER_NONEXISTENT = 2001;
    /// <summary>
    /// 用户名或密码错误
    /// </summary>
    public const int USER_OR_PASSWORD_ERROR = 2003;
    /// <summary>
    /// 账户被锁定10分钟
    /// </summary>
    public const int USER_LOCKED = 3001;
    /// <summary>
    /// 未知错误
    /// </summary>
    public const int UNKNOW_ERROR = -9999;
  }
}

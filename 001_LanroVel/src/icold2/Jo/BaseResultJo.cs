using System;
using LanroVel.Utils;

namespace LanroVel.icold2.Jo
{
  /// <summary>
  /// 服务器统一返回Json格式
  /// </summary>
  public class BaseResultJo
  {
    /// <summary>
    /// 服务器返回的结果描述
    /// </summary>
    public string Result;

    /// <summary>
    /// 服务器端业务数据
    /// </summary>
    public object Data;
    /// <summary>
    /// 错误码
    /// </summary>
    public int Code;
    /// <summary>
    /// 错误描述（已废弃）
    /// </summary>
    public string Message;
    /// <summary>
    /// 服务器端错误
    /// </summary>
    public string Error;
    /// <summary>
    /// 服务器时间
    /// </summary>
    public DateTime Time;
    /// <summary>
    /// Token时间
    /// </summary>
    public long TokenTime => Time.ToTimestampSec();
    /// <summary>
    /// 是否成功
    /// </summary>
    public bool IsSuccess => Code == 0;

    /// <summary>
    /// Output is the translated text, the code in parentheses, then ": " and Result when it is
    /// non-empty; code 2001 with no Result gives "&lt;text&gt;(2001)".
    /// </summary>
    public string GetErrorMessage()
    {
      string result;
      // Codes not listed, including 0, fall through to the generic text.
      switch (Code)
      {
        case ServerErrorCode.SERVER_INTERNAL_ERROR: //服务器内部错误
          result = T._("服务器内部错误");
          break;
        case ServerErrorCode.USER_NONEXISTENT: //用户不存在
          result = T._("用户不存在");
          break;
        case ServerErrorCode.USER_OR_PASSWORD_ERROR: //用户名或密码错误
          result = T._("用户名或密码不正确");
          break;
        case ServerErrorCode.USER_LOCKED: //账户被锁定10分钟
          result = T._("账户被锁定10分钟");
          break;
        case ServerErrorCode.UNKNOW_ERROR: //未知错误
          result = T._("未知错误");
          break;
        default:
          result = T._("其他未知错误");
          break;
      }
      result = string.Format("{0}({1})", result, Code);
      if (!string.IsNullOrEmpty(Result))
        result = result + ": " + Result;
      return result;
    }

  }
}

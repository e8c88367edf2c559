namespace LanroVel.icold2.Vo
{
  /// <summary>
  /// 登录结果
  /// </summary>
  public class UserVo
  {
    public string Token;
  }
}

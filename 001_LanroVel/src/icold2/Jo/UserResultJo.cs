/*
 * Server replies typing Data as a user, plus a token-only payload.
 */
using LanroVel.icold2.Vo;

namespace LanroVel.icold2.Jo
{
  public class UserResultJo : BaseResultJo
  {
    new public UserVo Data;
  }

  public class DataJo
  {
    public string Token;
  }
}

/*
 * Server reply typing Data as the account's VIP service information.
 */
using LanroVel.icold2.Vo;

namespace LanroVel.icold2.Jo
{

  public class VipInfoJo : BaseResultJo
  {
    /// <summary>
    /// 业务数据
    /// </summary>
    new public VipInfo Data;
  }
}

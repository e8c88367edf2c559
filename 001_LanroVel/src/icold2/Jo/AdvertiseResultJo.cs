/*
 * Server reply that adds one advertisement entry to the common result fields.
 */
using LanroVel.icold2.Vo;

namespace LanroVel.icold2.Jo
{
  public class AdvertiseResultJo : BaseResultJo
  {
    public AdvertiseVo ApiAdvertiseVo;
  }
}

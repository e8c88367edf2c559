/*
 * Describes the shape of a cloud API reply that carries an AdvertiseVo payload in addition to the
 * status fields inherited from BaseResultJo.
 */
using LanroVel.icold.Vo;
using LanroVel.icold.Models;

namespace LanroVel.icold.Jo
{
    /// <summary>
    /// 云账户API返回的json解析
    /// </summary>
    public class AdvertiseResultJo : BaseResultJo
    {

        public AdvertiseVo ApiAdvertiseVo;
    }


}

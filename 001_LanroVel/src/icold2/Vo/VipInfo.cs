/*
 * VIP service data from the cloud for the logged-in account.
 */
using System;

namespace LanroVel.icold2.Vo
{
  public class VipInfo
  {

    public string UserName;
    public string CompanyName;
    public string Phone;
    public DateTime GmtCreate;
    public DateTime GmtModify;
    /// <summary>
    /// 服务级别
    /// </summary>
    public int LevelId;
    public string LevelName;
    public int LevelYearId;
    /// <summary>
    /// 云空间大小
    /// </summary>
    public int PackageId;
    /// <summary>
    /// Compared in local time against the estimated server time by VIP's expiry checks.
    /// </summary>
    public DateTime ServiceExpiredDate;
  }
}

using System;
using System.Collections.Generic;
using LanroVel.icold2.Vo;

namespace LanroVel.icold2.Models
{
  /// <summary>
  /// 已登录的云平台用户
  /// </summary>
  public class User
  {
    /// <summary>
    /// 登录令牌
    /// </summary>
    public string Token;
    /// <summary>
    /// 云服务（VIP）信息
    /// </summary>
    public VipInfo VipInfo;
    /// <summary>
    /// 服务器时间（同步时）
    /// </summary>
    public DateTime ServerTime;
    /// <summary>
    /// 云端的历史记录
    /// </summary>
    public List<HistoryRecordVo> HistoryRecord = new List<HistoryRecordVo>();
  }
}

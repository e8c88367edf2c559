/*
 * Server reply holding one page of cloud history records with its paging counts.
 */
using System.Collections.Generic;
using LanroVel.icold2.Models;

namespace LanroVel.icold2.Jo
{
  public class TLogFileResultJo : BaseResultJo
  {
    /// <summary>
    /// Hides the untyped base Data so it deserializes as the page.
    /// </summary>
    new public TLogFileResultDataJo Data;
  }

  public class TLogFileResultDataJo
  {
    public int Total;
    public int PageNum;
    public int PageSize;
    public int Pages;
    /// <summary>
    /// 页上的数据量
    /// </summary>
    public int Size;
    public HistoryRecordVo[] List;
  }

}

/*
 * Server reply typing Data as a single history record.
 */
using LanroVel.icold2.Models;

namespace LanroVel.icold2.Jo
{
  public class UploadHRResultJo : BaseResultJo
  {
    new public HistoryRecordVo Data;
  }
}

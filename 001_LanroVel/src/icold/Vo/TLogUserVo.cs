/*
 * Property bag for a cloud user's service state. TLogServiceExpired, NextTLogExpired and ServeTime
 * are DateTimeVo objects, which become local DateTime values through ToLocalDateTime.
 */
namespace LanroVel.icold.Vo
{
    public class TLogUserVo
    {
        public long ID { get; set; }
        public int TLogServiceType { get; set; }
        public int TLogAutoUpload { get; set; }
        public DateTimeVo TLogServiceExpired { get; set; }
        public int NextTLogType { get; set; }
        public DateTimeVo NextTLogExpired { get; set; }
        public int TLogCount { get; set; }
        public int TLogFreq { get; set; }
        public int TLogScenarios { get; set; }
        public int FdaUse { get; set; }
        public int FirstFlag { get; set; }
        public int ActualCount { get; set; }
        public int PdfCount { get; set; }
        public DateTimeVo ServeTime { get; set; }
    }
}

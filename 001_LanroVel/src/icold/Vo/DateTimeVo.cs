/*
 * Carries a date as separate fields plus Time. ToLocalDateTime uses only Time, read as
 * milliseconds since the Unix epoch and converted to local time. It yields null when the
 * conversion fails.
 */
using LanroVel.icold.Utils;
using System;

namespace LanroVel.icold.Vo
{
    public class DateTimeVo
    {
        public int Date { get; set; }
        public int Day { get; set; }
        public int Hours { get; set; }
        public int Minutes { get; set; }
        public int Month { get; set; }
        public int Seconds { get; set; }
        public long Time { get; set; }
        public int TimezoneOffset { get; set; }
        public int Year { get; set; }

        public DateTime? ToLocalDateTime()
        {
            DateTime? result = null;
            try
            {
                result = Time.ToDateTime(true);
            }
            catch (Exception)
            {
                result = null;
            }
            return result;
        }
    }
}

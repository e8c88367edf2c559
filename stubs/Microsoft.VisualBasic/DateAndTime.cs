// Stand-in for Microsoft.VisualBasic: only the members the program calls; Mono here has no Microsoft.VisualBasic.
// DateAndTime.DateDiff (Controls2/ECurve.Scaling, .Axes, .Plotting and .Interaction, Utils/SaveGraph.cs) with its enums.
using System;
using System.Globalization;

namespace Microsoft.VisualBasic
{
    /// <summary>
    /// DateDiff 的时间间隔单位
    /// </summary>
    public enum DateInterval
    {
        Year = 0,
        Quarter = 1,
        Month = 2,
        DayOfYear = 3,
        Day = 4,
        WeekOfYear = 5,
        Weekday = 6,
        Hour = 7,
        Minute = 8,
        Second = 9
    }

    /// <summary>
    /// 一周的第一天（System = 取当前区域设置）
    /// </summary>
    public enum FirstDayOfWeek
    {
        System = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 3,
        Wednesday = 4,
        Thursday = 5,
        Friday = 6,
        Saturday = 7
    }

    /// <summary>
    /// 一年的第一周（DateDiff 不用它，只为调用者的参数）
    /// </summary>
    public enum FirstWeekOfYear
    {
        System = 0,
        Jan1 = 1,
        FirstFourDays = 2,
        FirstFullWeek = 3
    }

    public static class DateAndTime
    {
        /// <summary>
        /// Date2 - Date1，按 Interval 计数：
        /// Second/Minute/Hour/Day/DayOfYear 为该单位的截断差；Weekday 为整周数（天数整除 7）；
        /// WeekOfYear 为两日所在周的第一天之间的周数；Year/Quarter/Month 为跨过的日历边界数。
        /// </summary>
        public static long DateDiff(DateInterval Interval, DateTime Date1, DateTime Date2,
            FirstDayOfWeek DayOfWeek = FirstDayOfWeek.Sunday, FirstWeekOfYear WeekOfYear = FirstWeekOfYear.Jan1)
        {
            TimeSpan span = Date2.Subtract(Date1);
            Calendar cal = CultureInfo.CurrentCulture.Calendar;
            switch (Interval)
            {
                case DateInterval.Second:
                    return (long)Math.Truncate(span.TotalSeconds);
                case DateInterval.Minute:
                    return (long)Math.Truncate(span.TotalMinutes);
                case DateInterval.Hour:
                    return (long)Math.Truncate(span.TotalHours);
                case DateInterval.Day:
                case DateInterval.DayOfYear:
                    return (long)Math.Truncate(span.TotalDays);
                case DateInterval.Weekday:
                    return (long)Math.Truncate(span.TotalDays) / 7;
                case DateInterval.WeekOfYear:
                    {
                        DateTime start1 = Date1.Date.AddDays(-DaysIntoWeek(Date1, DayOfWeek));
                        DateTime start2 = Date2.Date.AddDays(-DaysIntoWeek(Date2, DayOfWeek));
                        return (long)Math.Round(start2.Subtract(start1).TotalDays) / 7;
                    }
                case DateInterval.Month:
                    return (cal.GetYear(Date2) - cal.GetYear(Date1)) * 12L + cal.GetMonth(Date2) - cal.GetMonth(Date1);
                case DateInterval.Quarter:
                    return (cal.GetYear(Date2) - cal.GetYear(Date1)) * 4L + (cal.GetMonth(Date2) - 1) / 3 - (cal.GetMonth(Date1) - 1) / 3;
                case DateInterval.Year:
                    return cal.GetYear(Date2) - cal.GetYear(Date1);
                default:
                    throw new ArgumentException("Argument 'Interval' is not a valid value.", nameof(Interval));
            }
        }

        /// <summary>
        /// 该日是其所在周（以 firstDay 开始）的第几天，0 起
        /// </summary>
        private static int DaysIntoWeek(DateTime date, FirstDayOfWeek firstDay)
        {
            int first;
            if (firstDay == FirstDayOfWeek.System)
            {
                first = (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            }
            else if (firstDay >= FirstDayOfWeek.Sunday && firstDay <= FirstDayOfWeek.Saturday)
            {
                first = (int)firstDay - 1;
            }
            else
            {
                throw new ArgumentException("Argument 'DayOfWeek' is not a valid value.", "DayOfWeek");
            }
            return ((int)date.DayOfWeek - first + 7) % 7;
        }
    }
}

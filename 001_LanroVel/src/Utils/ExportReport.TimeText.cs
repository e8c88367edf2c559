/*
 * Tidies duration text for the report: "N/A" becomes "0s", and day/hour/minute/second strings drop
 * their zero fields. A string that is all zeros becomes "0s", or "0m" in the minute form, which
 * reuses the full shortening and changes only that fallback.
 */
using Belsavia.UI.WinForm;
using LanroVel;
using LanroVel.Utils;
using NGettext;
using NLog;
using System;
using System.Net.Sockets;
using System.Security.Cryptography;
namespace LanroVel.Utils
{
    internal partial class ExportReport
    {
        private string getReasonableTime(string timeString)
        {
            // Only the exact text "N/A" is mapped, and any other input, empty included, passes
            // through unchanged.
            if (timeString == "N/A")
            {
                return "0s";
            }
            return timeString;
        }

        private string getShortTimeDHMS(string timeStringDHMS)
        {
            // Lowercasing lets the lowercase unit markers below also match input such as "0D" or
            // "0H".
            timeStringDHMS = timeStringDHMS.ToLower();
            //去掉0D字段
            string t_0d = "0d";
            if (timeStringDHMS.StartsWith(t_0d))
            {
                timeStringDHMS = timeStringDHMS.Replace(t_0d, string.Empty);
                timeStringDHMS = timeStringDHMS.Trim();
            }
            string t_0h = "0h";
            if (timeStringDHMS.StartsWith(t_0h))
            {
                timeStringDHMS = timeStringDHMS.Replace(t_0h, string.Empty);
                timeStringDHMS = timeStringDHMS.Trim();
            }
            // The leading space keeps a zero field in the middle from matching the end of "10h";
            // for example, "0d 2h 0m 5s" becomes "2h 5s".
            t_0h = " " + t_0h;
            timeStringDHMS = timeStringDHMS.Replace(t_0h, string.Empty);
            timeStringDHMS = timeStringDHMS.Trim();
            string t_0m = "0m";
            if (timeStringDHMS.StartsWith(t_0m))
            {
                timeStringDHMS = timeStringDHMS.Replace(t_0m, string.Empty);
                timeStringDHMS = timeStringDHMS.Trim();
            }
            t_0m = " " + t_0m;
            timeStringDHMS = timeStringDHMS.Replace(t_0m, string.Empty);
            timeStringDHMS = timeStringDHMS.Trim();
            string t_0s = " 0s";
            if (timeStringDHMS.EndsWith(t_0s))
            {
                timeStringDHMS = timeStringDHMS.Replace(t_0s, string.Empty);
                timeStringDHMS = timeStringDHMS.Trim();
            }
            // This is reached when every field was zero; for example, "0d 0h 0m" shrinks to empty.
            if (string.IsNullOrEmpty(timeStringDHMS))
            {
                timeStringDHMS = "0s";
            }
            return timeStringDHMS;
        }

        private string getShortTimeDHM(string timeStringDHM)
        {
            timeStringDHM = getShortTimeDHMS(timeStringDHM);
            // Only a zero result is replaced, so "5m 30s" keeps its seconds.
            if (string.IsNullOrEmpty(timeStringDHM) || timeStringDHM == "0s")
            {
                timeStringDHM = "0m";
            }
            return timeStringDHM;
        }
    }
}

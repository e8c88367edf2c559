/*
 * Supplies the formatting helpers for report export. It trims alarm descriptions, picks a date or
 * time format for each row's timestamp, finds the largest record count across parameters, and
 * passes single-record PDF export on to ExportPdfSingleCom4Post.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LanroVel.Models;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using PdfFont = iTextSharp.text.Font;
using PdfImage = iTextSharp.text.Image;
using Image = System.Drawing.Image;
using LanroVel.Consts;

namespace LanroVel.Utils
{
    internal partial class ExportReport
    {
        private static string alarmDescFormate(string Str)
        {
            string exStr = string.Empty;
            // Strings of three characters or fewer come back unchanged; "ABCDE" becomes "ABC".
            if (Str.Length > 3)
            {
                exStr = Str.Substring(0, 3);
            }
            else
            {
                exStr = Str;
            }

            return exStr;
        }

        private string cellTimeFormate(string immediateTime, int number, string previousTime)
        {
            try
            {
                DateTime immediateTimes = Convert.ToDateTime(immediateTime);
                // The first row always shows the full date, and previousTime is not parsed for it.
                if (number == 0)
                {
                    return immediateTimes.ToString(Default.DateType);
                }

                DateTime previousTimes = Convert.ToDateTime(previousTime);
                int previousDay = previousTimes.Day;
                int immediateDay = immediateTimes.Day;
                // Only the day of the month is compared, so 1 March followed by 1 April counts as
                // the same day and gets the time format.
                if (immediateDay != previousDay)
                {
                    return immediateTimes.ToString(Default.DateType);
                }

                return immediateTimes.ToString(Default.TimeType);
            }
            catch (Exception)
            {
                // Any parse failure, in either time string, yields a single space.
                return " ";
            }
        }

        public int MultipleRecordMaxRows(List<Parameters> DL)
        {
            // Stays 0 for an empty list, and counts of zero or below never raise it.
            int numMax = 0;
            if (DL.Count > 0)
            {
                for (int i = 0; i < DL.Count; i++)
                {
                    if (numMax < DL[i].RecordsNumberRead)
                    {
                        numMax = DL[i].RecordsNumberRead;
                    }
                }
            }

            return numMax;
        }

        public bool ExportPdfSingleCom(
            List<Parameters> ListPar,
            string pdfFile,
            string fontPath,
            float fontSize,
            string time,
            string picPath)
        {
            // Passes every argument through unchanged and returns that method's result.
            return this.ExportPdfSingleCom4Post(
                ListPar,
                pdfFile,
                fontPath,
                fontSize,
                time,
                picPath);
        }
    }
}

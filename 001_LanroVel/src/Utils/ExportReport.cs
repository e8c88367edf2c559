/*
 * Keeps one parameter ID per export and chooses which PDF export to run for a USB parameter list,
 * with static checks for the Windows version.
 */
using LanroVel.Models;
using System;
using System.Collections.Generic;

namespace LanroVel.Utils
{
    [Serializable]
    partial class ExportReport
    {
        private int parameterID;

        /// <summary>
        /// Windows 7 reports OS version 6.1, so both the major and minor numbers must match.
        /// </summary>
        public static bool IsWin7 => (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 1);
        public static bool IsWin10 => (Environment.OSVersion.Version.Major == 10);

        public bool IsRecalculated { get; set; }

        Db db = Db.GetDb();



        public ExportReport(int parameterID)
        {
            this.parameterID = parameterID;
        }

        /// <summary>
        /// USB 导出 PDF（基本内容）
        /// </summary>
        public bool ExportPdfSingleUsb(List<Parameters> ListPar, string pdfFile, string fontPath, float fontSize, string time, string picPath)
        {
            // Only the first list item decides the export: a USB parameter converted from COM
            // takes the COM-style export, and anything else takes the USB export.
            if ((ListPar[0] as USBParameters) != null && (ListPar[0] as USBParameters).IsConvertCOMToUSB())
            {
                return ExportPdfSingleCom4Post(ListPar, pdfFile, fontPath, fontSize, time, picPath);
            }
            else
                return ExportPdfSingleUsb4Post(ListPar, pdfFile, fontPath, fontSize, time, picPath);
        }
    }
}

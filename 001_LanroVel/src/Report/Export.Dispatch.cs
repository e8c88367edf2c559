using System;
using System.ComponentModel;
using System.IO;
using LanroVel.Consts;
using LanroVel.Models;

namespace LanroVel.Report
{
    // 导出入口：按报告类型分派
    public partial class Export
    {
        /// <summary>
        /// 数据是否经过筛选后重新计算（报告中注明）
        /// </summary>
        public bool IsRecalculated { get; set; }

        /// <summary>
        /// 后台导出时的进度通知与取消
        /// </summary>
        public BackgroundWorker Worker { get; set; }

        /// <summary>
        /// Starts below any possible percentage (0 to 100), so the first call that reaches the
        /// worker always reports.
        /// </summary>
        private int lastPercent = -1;

        public Export(bool isRecalculated)
        {
            IsRecalculated = isRecalculated;
        }

        /// <summary>
        /// 按 report.Type 导出报告或数据文件
        /// </summary>
        public bool ExportToFile(Report report)
        {
            // Every exporter reads Parameters[0], so null or empty input must be rejected here. It
            // returns false before any progress is reported.
            if (report.Parameters == null || report.Parameters.Count == 0)
            {
                return false;
            }
            bool result;
            switch (report.Type)
            {
                case EReportType.PDF:
                    result = ExportToPdf(report);
                    break;
                case EReportType.Excel:
                    result = ExportToExcel(report);
                    break;
                case EReportType.TXT:
                    result = ExportToTxt(report);
                    break;
                case EReportType.ESF:
                    result = ExportToEsf(report);
                    break;
                case EReportType.ELT:
                    result = ExportToElt(report);
                    break;
                // An unknown type returns false without reporting the final 100%.
                default:
                    return false;
            }
            // This forces 100% once the export has finished. Its cancel result is ignored, so a
            // late cancel does not change the outcome.
            ReportProgress(1, 1);
            return result;
        }

        /// <summary>
        /// 导出 PDF：多台记录仪合并报告，单台用 ExportReport 的报告
        /// </summary>
        public bool ExportToPdf(Report report)
        {
            // Two or more recorders go to the merged report. Exactly one chooses between the USB
            // and COM single layouts.
            if (report.Parameters.Count > 1)
            {
                return ExportPdfMultiple(report);
            }
            var p = report.Parameters[0];
            var exportReport = new Utils.ExportReport(p.ParameterId) { IsRecalculated = IsRecalculated };
            string time = report.Time.ToString(Default.DateTimeFormat, Default.FormatProvider);
            var p_usb = p as USBParameters;
            // Non-USB parameters, and USB parameters that are converted from COM, both take the
            // COM layout.
            if (p_usb != null && !p_usb.IsConvertCOMToUSB())
            {
                return exportReport.ExportPdfSingleUsb4Post(report.Parameters, report.FileName, report.FontPath, report.FontSize, time, report.PicPath);
            }
            return exportReport.ExportPdfSingleCom4Post(report.Parameters, report.FileName, report.FontPath, report.FontSize, time, report.PicPath);
        }

        /// <summary>
        /// 单台 USB 记录仪的 Excel（xls）
        /// </summary>
        private bool ExportExcelSingleUsb(Report report)
        {
            // The caller must pass USBParameters here. The cast gives null for any other type.
            var p = report.Parameters[0] as USBParameters;
            var exportReport = new Utils.ExportReport(p.ParameterId) { IsRecalculated = IsRecalculated };
            string time = report.Time.ToString(Default.DateTimeFormat, Default.FormatProvider);
            using (MemoryStream ms = exportReport.ExportExcelSingleUsb(p, time, report.PicPath))
            {
                File.WriteAllBytes(report.FileName, ms.ToArray());
            }
            return true;
        }

        /// <summary>
        /// 报告进度（current/total），用户取消时返回 false
        /// </summary>
        private bool ReportProgress(int current, int total)
        {
            // With no worker there is no way to cancel, so the export always continues.
            if (Worker == null)
            {
                return true;
            }
            if (Worker.CancellationPending)
            {
                return false;
            }
            // For example, current 250 and total 1000 give 25. A total of zero or less counts as
            // finished (100).
            int percent = total > 0 ? Math.Min(100, current * 100 / total) : 100;
            // Reports only on change, so a million-row loop sends at most 101 updates. lastPercent
            // stays unchanged when the worker does not report progress.
            if (percent != lastPercent && Worker.WorkerReportsProgress)
            {
                lastPercent = percent;
                Worker.ReportProgress(percent);
            }
            return true;
        }
    }
}

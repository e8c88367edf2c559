using LanroVel.Models;
using System;
using System.Collections.Generic;
using System.IO;

namespace LanroVel.Utils
{
    partial class ExportReport
    {
        /// <summary>
        /// PDF 权限密码
        /// </summary>
        private static byte[] permPassword => Report.Define.PermPassword;

        /// <summary>
        /// 单机 PDF 报告中曲线图的大小（A4 纵向，左右各留 75）
        /// </summary>
        private const float PdfCurveWidth = 445f;
        /// <summary>
        /// The width above is 595 (A4 width in points) minus two 75-point margins, which gives 445.
        /// </summary>
        private const float PdfCurveHeight = 280f;

        /// <summary>
        /// 导出 Excel：多台记录仪合并，单台按 USB / COM / COM 转 USB 分别导出
        /// </summary>
        public bool ExportExcel(List<Parameters> ListPar, string excelFile, string time, string picPath)
        {
            try
            {
                // Two or more loggers go to the merged export, which writes excelFile itself. An
                // empty list throws on ListPar[0] and returns false.
                if (ListPar.Count > 1)
                {
                    return ExportExcelMultiple(ListPar, excelFile, picPath);
                }
                // Anything that is not USBParameters is handled as COM.
                USBParameters usbPar = ListPar[0] as USBParameters;
                MemoryStream ms;
                if (usbPar == null)
                {
                    ms = ExportExcelSingleCom(ListPar[0] as COMParameters, time, picPath);
                }
                else if (usbPar.IsConvertCOMToUSB())
                {
                    ms = ExportExcelSingleUsbToCom(usbPar, time, picPath);
                }
                else
                {
                    ms = ExportExcelSingleUsb(usbPar, time, picPath);
                }
                File.WriteAllBytes(excelFile, ms.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                // Every failure, including the final write, is only logged at Debug level; callers
                // see just false.
                logger.Debug(Actions.SYSTEM_EVENT, ex.ToString());
                return false;
            }
        }
    }
}

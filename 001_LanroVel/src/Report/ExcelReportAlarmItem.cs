/*
 * Holds the text for one alarm row of an Excel report, together with the NPOI XSSF font it is
 * meant to be drawn in; every text property is a plain settable string.
 */
using LanroVel.Consts;
using LanroVel.Properties;
using LanroVel.Utils;
using NLog;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanroVel.Report
{
    public class ExcelReportAlarmItem
    {
        /// <summary>
        /// 报警超出设定值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 报警延迟时间
        /// </summary>
        public string Delay { get; set; }
        /// <summary>
        /// 报警类型
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 报警总时长
        /// </summary>
        public string TotalTime { get; set; }
        /// <summary>
        /// 报警次数
        /// </summary>
        public string Times { get; set; }
        /// <summary>
        /// 报警状态
        /// </summary>
        public string Statue { get; set; }
        /// <summary>
        /// 字体
        /// </summary>
        public XSSFFont Font { get; set; }

        /// <summary>
        /// Every text field starts as a single space rather than null, so a freshly built item can
        /// be read without null checks; Font stays null until a caller assigns it.
        /// </summary>
        public ExcelReportAlarmItem()
        {
            Value = " ";
            Delay = " ";
            Type = " ";
            TotalTime = " ";
            Times = " ";
            Statue = " ";
        }
    }
}

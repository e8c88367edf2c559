/*
 * Holds the drawing settings and value ranges for a temperature and humidity chart. These are pens
 * for each numbered curve, the normal, alarm, error, mark and pause lines, plus font, text format,
 * background color, date and time formats and axis bounds. It also holds recorded statistics that
 * it only stores. The constructor fills in the defaults, and where it assigns a property more than
 * once, the last assignment is the one the object keeps. The picture box, probe model, display
 * flags and statistics keep their type defaults until a caller sets them.
 */
using LanroVel.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LanroVel.Libs.Chart
{
    /// <summary>
    /// 曲线参数
    /// </summary>
    public class CurveParClass
    {
        #region 曲线绘制的画笔
        /// <summary>
        /// Static, so one value is shared by every instance; it equals the count of numbered pens,
        /// CurvePen1 through CurvePen10.
        /// </summary>
        public static int CurveMaxNumber = 10;
        /// <summary>
        /// 主图
        /// </summary>
        public PictureBox MasterPicture { get; set; }
        /// <summary>
        /// 当前的探头型号
        /// </summary>
        public string ProbeMode { get; set; }
        /// <summary>
        /// 各曲线是否显示状态
        /// </summary>
        public List<bool> CurveDisplayState { get; set; }
        /// <summary>
        /// The min, max and average temperature and humidity are never computed in this class; they
        /// stay at 0 until a caller assigns them.
        /// </summary>
        public float MaxTem { get; set; }
        public float MinTem { get; set; }
        public float AverageTem { get; set; }
        public float MaxHum { get; set; }
        public float MinHum { get; set; }
        public float AverageHum { get; set; }
        /// <summary>
        /// Int_dataCount and the begin and end times are only stored; unassigned, the two DateTime
        /// values are DateTime.MinValue.
        /// </summary>
        public int Int_dataCount { get; set; }

        public DateTime Dt_beginTime { get; set; }

        public DateTime Dt_endTime { get; set; }

        /// <summary>
        /// ContinuousWork, MarkRecordList, ProbeModeHum and XAxisStyle are not set by the
        /// constructor, so MarkRecordList is null and the ints are 0 until assigned.
        /// </summary>
        public int ContinuousWork { get; set; }

        public List<Record> MarkRecordList { get; set; }

        public int ProbeModeHum { get; set; }

        public int XAxisStyle { get; set; }
        
        /// <summary>
        /// Temperature1
        /// </summary>
        public Pen CurvePen1 { get; set; }
        /// <summary>
        /// Temperature2
        /// </summary>
        public Pen CurvePen2 { get; set; }
        /// <summary>
        ///  Temperature3
        /// </summary>
        public Pen CurvePen3 { get; set; }
        /// <summary>
        /// Temperature4
        /// </summary>
        public Pen CurvePen4 { get; set; }
        /// <summary>
        ///  Temperature5
        /// </summary>
        public Pen CurvePen5 { get; set; }
        /// <summary>
        /// Temperature6
        /// </summary>
        public Pen CurvePen6 { get; set; }
        /// <summary>
        /// Temperature7
        /// </summary>
        public Pen CurvePen7 { get; set; }
        /// <summary>
        /// Temperature8
        /// </summary>
        public Pen CurvePen8 { get; set; }
        /// <summary>
        /// Temperature9
        /// </summary>
        public Pen CurvePen9 { get; set; }
        /// <summary>
        /// Temperature10
        /// </summary>
        public Pen CurvePen10 { get; set; }

        /// <summary>
        /// 记录温度线
        /// </summary>
        public Pen NormalTemPen { get; set; }
        /// <summary>
        /// 记录湿度线
        /// </summary>
        public Pen NormalHumPen { get; set; }
        /// <summary>
        /// 记录上限温度线
        /// </summary>
        public Pen AlarmUpTemPen { get; set; }
        /// <summary>
        /// 记录下限温度线
        /// </summary>
        public Pen AlarmDownTemPen { get; set; }
        /// <summary>
        /// 记录上限湿度线
        /// </summary>
        public Pen AlarmUpHumPen { get; set; }
        /// <summary>
        /// 记录下限湿度线
        /// </summary>
        public Pen AlarmDownHumPen { get; set; }
        /// <summary>
        /// 错误曲线
        /// </summary>
        public Pen ErrorPen { get; set; }
        /// <summary>
        /// 标记线
        /// </summary>
        public Pen MarkPen { get; set; }
        /// <summary>
        /// 标记描述线
        /// </summary>
        public Pen MarkDescPen { get; set; }
        /// <summary>
        /// 是否禁用标记
        /// </summary>
        public bool MarkDisable { get; set; }

        /// <summary>
        /// 暂停线
        /// </summary>
        public Pen PausePen { get; set; }
        /// <summary>
        /// 图标描述线、X轴Y轴
        /// </summary>
        public Pen FrameDescPen { get; set; }
        /// <summary>
        /// 随设备正常横竖放记录温度线
        /// </summary>
        public Pen NormalNoteTemPen { get; set; }
        /// <summary>
        /// 随设备正常横竖放记录湿度线
        /// </summary>
        public Pen NormalNoteHumPen { get; set; }
        /// <summary>
        /// 随设备正常横竖放记录上限温度线
        /// </summary>
        public Pen AlarmUpNoteTemPen { get; set; }
        /// <summary>
        /// 随设备正常横竖放记录下限温度线
        /// </summary>
        public Pen AlarmDownNoteTemPen { get; set; }
        /// <summary>
        /// 随设备正常横竖放记录上限湿度线
        /// </summary>
        public Pen AlarmUpNoteHumPen { get; set; }
        /// <summary>
        /// 随设备正常横竖放记录下限湿度线
        /// </summary>
        public Pen AlarmDownNoteHumPen { get; set; }
        /// <summary>
        /// 随设备正常横竖放错误曲线
        /// </summary>
        public Pen ErrorNotePen { get; set; }
        /// <summary>
        /// 随设备正常横竖放标记描述温度线
        /// </summary>
        public Pen MarkDescTem { get; set; }
        /// <summary>
        /// 随设备正常横竖放标记描述湿度线
        /// </summary>
        public Pen MarkDescHum { get; set; }
        /// <summary>
        /// 图标描述
        /// </summary>
        public Font FrameFont { get; set; }
        /// <summary>
        /// 原图描述与刻度线
        /// </summary>
        public Pen FramePen { get; set; }
        /// <summary>
        /// 图标描述
        /// </summary>
        public StringFormat FrameDescFormat { get; set; }
        /// <summary>
        /// 背景色
        /// </summary>
        public Color BackGroundColor { get; set; }
        /// <summary>
        /// 虚线
        /// </summary>
        public Pen DottedLineYAxis { get; set; }
        /// <summary>
        /// 断线
        /// </summary>
        public Pen BreakLine { get; set; }
        /// <summary>
        /// 日期格式
        /// </summary>
        public string DateFormat { get; set; }
        /// <summary>
        /// 时间格式
        /// </summary>
        public string TimeFormat { get; set; }
        /// <summary>
        /// 立即下载时的记录
        /// </summary>
        public Record ImmediateRecord { get; set; }
        /// <summary>
        /// 是否导出
        /// </summary>
        public bool export { get; set; }
        /// <summary>
        /// 曲线图的样式
        /// </summary>
        public int CurveShowType { get; set; }
        /// <summary>
        /// 横坐标 分割段数
        /// </summary>
        public int YAxisSeparateNumbre { get; set; }
        /// <summary>
        /// The constructor gives temperature and humidity the same default span, 0 up to 100.
        /// </summary>
        public float UpRangeTem { get; set; }
        public float DownRangeTem { get; set; }
        public float UpRangeHum { get; set; }
        public float DownRangeHum { get; set; }
        /// <summary>
        /// 上限报警曲线
        /// </summary>
        public Pen AlarmLineUPPen { get; set; }
        /// <summary>
        /// 下限报警曲线
        /// </summary>
        public Pen AlarmLineDownPen { get; set; }
        /// <summary>
        /// 错误数据的值 -100
        /// </summary>
        public float ErrorTempNegative { get; set; }
        /// <summary>
        /// usb下载需要的值 -101
        /// </summary>
        public float USBTempVAL { get; set; }
        /// <summary>
        /// 低电量的值 111
        /// </summary>
        public float LowDataVAL { get; set; }

        /// <summary>
        /// Defaults to "C".
        /// </summary>
        public string TemUnit { get; set; }

        #endregion

        /// <summary>
        /// Builds every pen, font and format with default colors and widths, in a fixed order.
        /// Later statements read colors from pens made earlier, so reordering the steps can change
        /// which color a derived pen gets.
        /// </summary>
        public CurveParClass()
        {
            // Ten distinct colors at width 1, one for each numbered curve, so that curves drawn
            // together can be told apart.
            this.CurvePen1 = new Pen(Color.Black, 1f);
            this.CurvePen2 = new Pen(Color.Green, 1f);
            this.CurvePen3 = new Pen(Color.YellowGreen, 1f);
            this.CurvePen4 = new Pen(Color.Purple, 1f);
            this.CurvePen5 = new Pen(Color.Brown, 1f);
            this.CurvePen6 = new Pen(Color.LightSalmon, 1f);
            this.CurvePen7 = new Pen(Color.BlueViolet, 1f);
            this.CurvePen8 = new Pen(Color.Olive, 1f);
            this.CurvePen9 = new Pen(Color.SteelBlue, 1f);
            this.CurvePen10 = new Pen(Color.Khaki, 1f);

            // The temperature color (black) and humidity color (green) match MarkDescTem and
            // MarkDescHum, which are set further down at width 6.
            this.NormalTemPen = new Pen(Color.Black, 1f);
            this.NormalHumPen = new Pen(Color.Green, 1f);
            // The alarm pens are width 1.5, wider than the width-1 data pens; the humidity alarm
            // pens use darker shades of the temperature alarm colors.
            this.AlarmUpTemPen = new Pen(Color.Red, 1.5f);
            this.AlarmDownTemPen = new Pen(Color.DodgerBlue, 1.5f);

            this.AlarmUpHumPen = new Pen(Color.DarkRed, 1.5f);
            this.AlarmDownHumPen = new Pen(Color.DarkBlue, 1.5f);

            this.ErrorPen = new Pen(Color.DarkGray, 2f);

            this.MarkPen = new Pen(Color.LimeGreen, 1);

            this.PausePen = new Pen(Color.DarkGray, 1f);



            this.FrameFont = new Font("Arial", 8f);
            // FrameDescPen copies only FramePen's color into a new Pen, so later width or style
            // changes on FramePen do not reach it.
            this.FramePen = new Pen(Color.Black, 5);
            this.FrameDescPen = new Pen(this.FramePen.Color, 5);
            this.NormalNoteTemPen = new Pen(this.NormalTemPen.Color, 5);
            this.AlarmUpNoteTemPen = new Pen(this.AlarmUpTemPen.Color, 5);
            this.AlarmDownNoteTemPen = new Pen(this.AlarmDownTemPen.Color, 5);
            this.AlarmUpNoteHumPen = new Pen(this.AlarmUpHumPen.Color, 5);
            this.AlarmDownNoteHumPen = new Pen(this.AlarmDownHumPen.Color, 5);
            // AlarmUpNoteTemPen gets the error color here, but it is assigned again in the second
            // block below, so it ends as a width-5 pen in AlarmUpTemPen's red.
            this.AlarmUpNoteTemPen = new Pen(this.ErrorPen.Color, 5);

            // BreakLine is replaced further down by a width-1 pen in FramePen's black, and that
            // later value is the one kept.
            this.BreakLine = new Pen(this.NormalTemPen.Color, 6);
            this.BackGroundColor = Color.White;
            // Alpha 0xff makes this gray fully opaque.
            this.DottedLineYAxis = new Pen(Color.FromArgb(0xff, 0xb9, 0xb9, 0xb9), 1);

            this.DottedLineYAxis.DashStyle = DashStyle.Dash;
            this.BreakLine = new Pen(this.FramePen.Color, 1);
            this.MarkDescPen = new Pen(this.MarkPen.Color, 6);
            this.FrameDescPen = new Pen(this.FramePen.Color, 5);

            this.NormalNoteTemPen = new Pen(this.NormalTemPen.Color, 5);
            this.AlarmUpNoteTemPen = new Pen(this.AlarmUpTemPen.Color, 5);
            this.AlarmDownNoteTemPen = new Pen(this.AlarmDownTemPen.Color, 5);
            this.AlarmUpNoteHumPen = new Pen(this.AlarmUpHumPen.Color, 5);
            this.AlarmDownNoteHumPen = new Pen(this.AlarmDownHumPen.Color, 5);
            // This reads ErrorPen's color before ErrorPen is replaced two statements on; both pens
            // are DarkGray, so the note pen still matches the final ErrorPen.
            this.ErrorNotePen = new Pen(this.ErrorPen.Color, 5);
            this.DateFormat = "yyyy-MM-dd";
            this.TimeFormat = "HH:mm:ss";
            this.ErrorPen = new Pen(Color.DarkGray, 2);
            this.MarkDisable = false;
            this.export = false;
            this.CurveShowType = 0;
            // Text laid out with this format runs right to left.
            this.FrameDescFormat = new StringFormat(StringFormatFlags.DirectionRightToLeft);
            this.MarkDescTem = new Pen(Color.Black, 6);
            this.MarkDescHum = new Pen(Color.Green, 6);
            this.YAxisSeparateNumbre = 6;
            this.UpRangeTem = 100;
            this.DownRangeTem = 0;
            this.UpRangeHum = 100;
            this.DownRangeHum = 0;
            // These are the same Pen objects as AlarmUpTemPen and AlarmDownTemPen, not copies, so
            // setting DashStyle here also makes those two alarm pens dashed.
            this.AlarmLineUPPen = this.AlarmUpTemPen;
            this.AlarmLineUPPen.DashStyle = DashStyle.Dash;
            this.AlarmLineDownPen = this.AlarmDownTemPen;
            this.AlarmLineDownPen.DashStyle = DashStyle.Dash;
            this.ErrorTempNegative = -100f;
            this.USBTempVAL = -101f;
            this.LowDataVAL = 111f;
            this.TemUnit = "C";
        }
    }
}

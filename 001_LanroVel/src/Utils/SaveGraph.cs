/*
 * Renders temperature and humidity recordings from one or more loggers into an off-screen bitmap,
 * and can write that bitmap to tmp.bmp in the application folder. The constructor runs the whole
 * pipeline, but only when exactly ten legend controls are supplied: Init creates pens and display
 * ranges, GetCruveParamete derives the X span, Y ranges, label spacing and alarm-limit lists, and
 * DrawGraph paints the frame and then each curve. Axes, grid, legend, limit lines and mark labels
 * go on bmpFrame. Curve segments and mark lines go on a separate bmpCurve, which is copied onto
 * the frame's plot rectangle at the end. Values become pixel rows through tick anchors
 * (YStartAxis/YStartNumber and the pixels-per-0.1 factors) that DrawFrame stores, so DrawFrame
 * must run before any DrawCurve call. CurveShowType selects one of four layouts: temperature and
 * humidity on two scales (0), Value1 only (1), Value2 only (2), or both columns on one shared
 * scale (3).
 */
using System;
using System.Drawing;
using System.Linq;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using Drawing2D = System.Drawing.Drawing2D;
using LanroVel;
using LanroVel.Controls;
using LanroVel.Consts;
using LanroVel.Models;

namespace LanroVel.Utils
{
    /// <summary>
    /// Each instance draws once, from its constructor. SaveBtmp and the public DrawCurve then work
    /// on the bitmaps, Graphics objects and scale anchors that construction left in the properties
    /// below. All layout is relative: the plot spans 5% to 95% of GraphWidth and, 5 pixels outside,
    /// 10% to 90% of GraphHeight.
    /// </summary>
    public class SaveGraph
    {

        #region field List<Control>
        /// <summary>
        /// Ten legend controls, one per curve slot. When more than one logger is drawn, DrawGraph
        /// writes the colour and serial number of the logger at list position i into element i. It
        /// is only assigned when the constructor receives exactly ten controls.
        /// </summary>
        private List<LableAndText> lbtxt_C;
        #endregion

        #region Curve selected

        /// <summary>
        /// Bounds and size of a selected record range. They are read only by the zoomed branch of
        /// the ID axis in GetCruveParamete: there xAxisIDMax becomes selectedRecordTotal and
        /// xAxisCentreID becomes half of stop minus start.
        /// </summary>
        private int selectedStartID;
        private int selectedStopID;
        private int selectedRecordTotal = 0;
        /// <summary>
        /// 曲线显示类型
        /// </summary>
        private int CurveShowType { get; set; }
        /// <summary>
        /// 曲线图宽度
        /// </summary>
        private int GraphWidth { get; set; }
        /// <summary>
        /// 曲线图长度
        /// </summary>
        private int GraphHeight { get; set; }
        /// <summary>
        /// 曲线上第一个点的位置
        /// </summary>
        public Point FirstPoint { get; set; }
        /// <summary>
        /// 每一条曲线是否已经勾选
        /// </summary>
        public List<bool> CurveDisplayState { get; set; }
        /// <summary>
        /// X轴刻度格式，0为时间格式，1为序号格式
        /// </summary>
        public int XAxisStyle { get; set; }
        /// <summary>
        /// 曲线0到9的笔
        /// </summary>
        public Pen CurvePen0 { get; set; }
        /// <summary>
        /// Together with CurvePen0, a palette of ten one-pixel pens created in Init. In
        /// multi-logger mode the logger at list position i is drawn entirely with CurvePen i, for
        /// normal and alarm segments alike. Only its error runs use ErrorTemPen.
        /// </summary>
        public Pen CurvePen1 { get; set; }
        public Pen CurvePen2 { get; set; }
        public Pen CurvePen3 { get; set; }
        public Pen CurvePen4 { get; set; }
        public Pen CurvePen5 { get; set; }
        public Pen CurvePen6 { get; set; }
        public Pen CurvePen7 { get; set; }
        public Pen CurvePen8 { get; set; }
        public Pen CurvePen9 { get; set; }

        /// <summary>
        /// Pens for a lone logger. DrawGraph hands the normal, over-limit and under-limit pens to
        /// DrawCurve, so the segment colour shows the alarm state. DrawFrame reuses their colours
        /// for legend swatches and limit lines.
        /// </summary>
        public Pen NormalTemPen { get; set; }
        public Pen NormalHumPen { get; set; }
        public Pen AlarmUpTemPen { get; set; }
        public Pen AlarmDownTemPen { get; set; }
        public Pen AlarmUpHumPen { get; set; }
        public Pen AlarmDownHumPen { get; set; }
        /// <summary>
        /// ErrorTemPen draws the out-of-range or paused runs of every logger, for both columns;
        /// DrawGraph switches it to dotted before drawing. ErrorHumPen only lends its colour to the
        /// legend swatch.
        /// </summary>
        public Pen ErrorTemPen { get; set; }
        public Pen ErrorHumPen { get; set; }
        /// <summary>
        /// MarkPen (lime, 1.5 px) draws the vertical mark line on the curve bitmap and the
        /// connector from the numbered label. MarkDescPen's brush colours the mark number text.
        /// </summary>
        public Pen MarkPen { get; set; }
        public Pen MarkDescPen { get; set; }
        /// <summary>
        /// For a single logger, marks are drawn when this is true or Export is true. Init sets it
        /// to true.
        /// </summary>
        public bool MarkDisable { get; set; }
        public Pen PausePen { get; set; }


        /// <summary>
        /// 曲线说明文字的Pen
        /// </summary>
        public Pen FrameDescPen { get; set; }
        public Pen NormalNoteTemPen { get; set; }
        public Pen NormalNoteHumPen { get; set; }
        public Pen AlarmUpNoteTemPen { get; set; }
        public Pen AlarmDownNoteTemPen { get; set; }
        public Pen AlarmUpNoteHumPen { get; set; }
        public Pen AlarmDownNoteHumPen { get; set; }
        public Pen ErrorNotePen { get; set; }

        /// <summary>
        /// Two-pixel swatch pens for the normal temperature (black) and humidity (green) legend
        /// entries that DrawFrame draws for a single logger.
        /// </summary>
        public Pen MarkDescTem { get; set; }
        public Pen MarkDescHum { get; set; }

        /// <summary>
        /// Bold 10-pt Arial, used for tick labels, limit values, X labels and the multi-logger axis
        /// title.
        /// </summary>
        private Font FrameFont { get; set; }
        /// <summary>
        /// Only its colour and brush are used: black text for the legend and axis labels, and the
        /// colour copied into BreakLine and FrameDescPen.
        /// </summary>
        private Pen FramePen { get; set; }
        /// <summary>
        /// Right-aligned (Far) format, so the X passed with it is where the text ends. That is why
        /// left-axis labels are drawn at 5% of the width minus 12 px, ending just left of the plot
        /// border.
        /// </summary>
        private StringFormat FrameDescFormat { get; set; }


        /// <summary>
        /// 背景色
        /// </summary>
        private Color BackGroundColor { get; set; }
        /// <summary>
        /// Replaced by a new dashed pen before nearly every grid or limit line, so its value after
        /// drawing is whichever line came last. Light lines are 0.5 px grey 178; dark ones are 1 px
        /// grey 102.
        /// </summary>
        private Pen DottedLineAxis { get; set; }
        private Pen BreakLine { get; set; }
        /// <summary>
        /// 导图模式，隐藏掉部分数据
        /// </summary>
        private bool Export { get; set; }

        private int YAxisSeparateNumbre { get; set; }
        /// <summary>
        /// 曲线的最大值温度，超过这个值的温度不显示
        /// </summary>
        public float UpRangeTem { get; set; }
        /// <summary>
        /// 曲线的最小值温度，低于这个值的温度不显示
        /// </summary>
        private float DownRangeTem { get; set; }
        /// <summary>
        /// 曲线的最大值湿度，超过这个值的湿度不显示
        /// </summary>
        private float UpRangeHum { get; set; }
        /// <summary>
        /// 曲线的最小值湿度，低于这个值的湿度不显示
        /// </summary>
        private float DownRangeHum { get; set; }
        /// <summary>
        /// 报警线笔
        /// </summary>
        private Pen AlarmLineUPPen { get; set; }
        private Pen AlarmLineDownPen { get; set; }
        /// <summary>
        /// 错误数值
        /// </summary>
        private float ErrorValue { get; set; }
        /// <summary>
        /// USBTempVAL=USB温edit度临界值
        /// </summary>
        public float USBTempVAL { get; set; }
        /// <summary>
        /// 下限不报警值
        /// </summary>
        private float LowDataVAL { get; set; }
        /// <summary>
        /// 温度单位C或F
        /// </summary>
        private string TemUnit { get; set; }
        //图像横轴刻度的左右两侧都会留边
        /// <summary>
        /// 图像坐标最早时间
        /// </summary>
        private DateTime xAxisTimeEarliest { get; set; }
        /// <summary>
        /// 图像坐标最晚时间
        /// </summary>
        private DateTime xAxisTimeLatest { get; set; }
        /// <summary>
        /// 图像坐标X轴上两个相邻原点间的时间间隔
        /// </summary>
        private int xAxisIntervalMin { get; set; }
        /// <summary>
        /// 要绘制
        /// </summary>
        private List<Parameters> DataLoggerEntityList { get; set; }
        /// <summary>
        /// 计算出来的曲线的点数
        /// </summary>
        private int CalculatedMaxNumber { get; set; }
        /// <summary>
        /// X轴中心线的时间坐标
        /// </summary>
        private DateTime xAxisCentreTime { get; set; }
        /// <summary>
        /// X轴一个百分点的时间
        /// </summary>
        private float xAxisOnePerCent { get; set; }
        /// <summary>
        /// 图像坐标X轴的左端点ID
        /// </summary>
        private int xAxisIDMin { get; set; }
        /// <summary>
        /// 图像坐标X轴的右端点ID
        /// </summary>
        private int xAxisIDMax { get; set; }
        /// <summary>
        /// 图像坐标X轴的中心点ID
        /// </summary>
        private int xAxisCentreID { get; set; }
        /// <summary>
        /// Y轴的最大值温度
        /// </summary>
        private float yMaxVT { get; set; }
        /// <summary>
        /// Y轴的最小值温度
        /// </summary>
        private float yMinVT { get; set; }
        /// <summary>
        /// Y轴的最大值湿度
        /// </summary>
        private float yMaxVH { get; set; }
        /// <summary>
        /// Y轴的最小值湿度
        /// </summary>
        private float yMinVH { get; set; }
        /// <summary>
        /// 温度中线的刻度值
        /// </summary>
        private float yAxisCentralT { get; set; }
        /// <summary>
        /// 湿度中线的刻度值
        /// </summary>
        private float yAxisCentralH { get; set; }

        /// <summary>
        /// 曲线图像
        /// </summary>
        private Bitmap bmpCurve { get; set; }
        /// <summary>
        /// 背景图像
        /// </summary>
        private Bitmap bmpFrame { get; set; }
        /// <summary>
        /// Created fresh in every DrawGraph call, with high-quality smoothing. DrawCurve and
        /// drawPointToPoint draw segments and mark lines through graphCurve; everything else,
        /// including mark labels, goes through graphFrame.
        /// </summary>
        private Graphics graphCurve { get; set; }
        private Graphics graphFrame { get; set; }
        /// <summary>
        /// X轴刻度标签个数
        /// </summary>
        public int XAxisLabelNumber { get; set; }
        /// <summary>
        /// Y轴网格个数
        /// </summary>
        public int YAxisGridNumber { get; set; }
        /// <summary>
        /// X轴刻度标签之间的时间间隔
        /// </summary>
        private float XAxisLabelInterval { get; set; }
        /// <summary>
        /// Pixels per 0.1 units on the temperature scale: one grid step in pixels divided by ten
        /// times the tick interval. With a 490 px plot and 12 grids, one step is 40.83 px; a 3.0
        /// tick interval gives 40.83 / 30 ≈ 1.361 px per 0.1.
        /// </summary>
        private float YAxisOneTenthTemp { get; set; }
        /// <summary>
        /// Anchor of the temperature scale: the value and pixel row of the first drawn tick (Index
        /// 1). A value v maps to YStartAxisTemp − (v − YStartNumberTemp) / 0.1 × YAxisOneTenthTemp.
        /// This mapping places curve points and temperature limit lines.
        /// </summary>
        public float YStartNumberTemp { get; set; }
        public float YStartAxisTemp { get; set; }
        /// <summary>
        /// Same factor and anchor for the humidity scale. In show type 3, DrawFrame sets them equal
        /// to the temperature ones, so both columns share one scale.
        /// </summary>
        private float YAxisOneTenthHumi { get; set; }
        public float YStartNumberHumi { get; set; }
        public float YStartAxisHumi { get; set; }
        /// <summary>
        /// Every applicable temperature limit of every logger, duplicates included, collected in
        /// GetCruveParamete. DrawFrame widens the Y range to include them, skips labels or grid
        /// lines on ticks that equal one, and draws each limit as a dashed line. In type 3,
        /// DrawFrame also appends the humidity limits to these lists.
        /// </summary>
        public List<float> TempUpperLimit { get; set; }
        public List<float> TempLowerLimit { get; set; }
        /// <summary>
        /// These start at the ceiling and floor of yMaxVH and yMinVH, then widen to the most
        /// extreme applicable humidity limit across loggers, so they enclose both data and limits.
        /// In show types 1 and 3, GetCruveParamete leaves yMaxVH and yMinVH unset, so on a fresh
        /// instance they start from 0.
        /// </summary>
        public float HumiUpperLimit { get; set; }
        public float HumiLowerLimit { get; set; }
        /// <summary>
        /// True once any logger has an applicable humidity upper or lower limit. It gates the
        /// humidity limit lines and the skipping of ticks that coincide with a humidity limit.
        /// </summary>
        private bool HumiAlarmExist { get; set; }
        /// <summary>
        /// Pixel rows of the temperature limit lines drawn in show type 0, rebuilt on each
        /// DrawFrame call. A humidity limit line on the same row is not drawn again, though its
        /// right-hand label still is.
        /// </summary>
        private List<int> TempUpperLimitY { get; set; }
        private List<int> TempLowerLimitY { get; set; }
        /// <summary>
        /// 第一个点的横坐标
        /// </summary>
        private int FirstPointX { get; set; }
        /// <summary>
        /// Selects the zoomed branch of the ID axis in GetCruveParamete. It starts false.
        /// </summary>
        private bool curveZoomEnable = false;
        /// <summary>
        /// These two are chosen together by point count: 90/100, 360/400 or 720/800. The ratio is
        /// 0.9 in every tier, so the whole X span maps onto the middle 90% of the width, which is
        /// the plot area. X pixel = (XWidthDivision / 2 + (x − centre) / xAxisOnePerCent) × width /
        /// XWidthDivision. Both stay 0 until a non-empty span sets them.
        /// </summary>
        private float XScaleValue { get; set; } = 0;
        private float XWidthDivision { get; set; } = 0;

        /// <summary>
        /// Value per 1% of image height: the Y range divided by 80, because the range fills the 80%
        /// between the 10% and 90% lines. Ranges under 2 units are raised to 0.025 (2 / 80). Only
        /// the percentage mapping in firstLogerValueToPoint and drawLmitLine uses these.
        /// </summary>
        private float yAxisPracticalScaleT = 0;
        private float yAxisPracticalScaleH = 0;
        /// <summary>
        /// 统计：温度最大值对应的记录时间
        /// </summary>
        private DateTime statisticalMaxTimeT = Consts.Default.ZeroDateTime1;
        /// <summary>
        /// 统计：温度最小值对应的记录时间
        /// </summary>
        private DateTime statisticalMinTimeT = Consts.Default.ZeroDateTime1;
        /// <summary>
        /// 统计：温度最大值对应的记录仪序列号
        /// </summary>
        private string statisticalMaxSerialT = string.Empty;
        /// <summary>
        /// 统计：温度最小值对应的记录仪序列号
        /// </summary>
        private string statisticalMinSerialT = string.Empty;
        /// <summary>
        /// 统计：平均温度
        /// </summary>
        private float statisticalAverageT = 0;
        /// <summary>
        /// Mark counter. DrawCurve starts it at MarkRecord.Count − MarkCountAvailable and adds one
        /// per counted mark. The value numbers each label and places it at 0.09 × width ×
        /// markNumber.
        /// </summary>
        private int markNumber { get; set; } = 0;
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="curveDisplayState"></param>
        /// <param name="lableAndTexts"></param>
        /// <param name="curveShowType"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public SaveGraph(List<Parameters> parameters, List<bool> curveDisplayState, List<LableAndText> lableAndTexts, int curveShowType, int width, int height)
        {
            // The logger list is kept as passed. Every later step reads each entry's RecordDT: the
            // Time, Value1, Value2, Pause and Mark columns, plus Id and num on the ID axis.
            DataLoggerEntityList = parameters;
            CurveDisplayState = curveDisplayState;
            CurveShowType = curveShowType;
            GraphWidth = width;
            GraphHeight = height;
            //图形控件
            if (lableAndTexts.Count == 10)
            {
                // Nothing below runs unless exactly ten legend controls were passed; otherwise the
                // bitmaps stay null and SaveBtmp returns false. The order matters: Init creates
                // pens and display ranges, GetCruveParamete derives spans, scales and limit lists,
                // and DrawGraph reads both.
                this.lbtxt_C = lableAndTexts;
                this.Init();
                // XAxisStyle has not been assigned at this point, so its default 0 selects the
                // time axis for this call and for DrawGraph.
                this.GetCruveParamete(this.XAxisStyle, this.CurveShowType);
                this.DrawGraph(this.CurveDisplayState, this.XAxisStyle);
            }

        }

        /// <summary>
        /// 保存图像
        /// </summary>
        /// <returns></returns>
        public bool SaveBtmp()
        {
            try
            {
                // Any existing tmp.bmp is deleted first. If the constructor never drew, bmpFrame
                // is null and the method returns false with the old file already gone. Any IO or
                // GDI+ exception also yields false.
                if (System.IO.File.Exists(Application.StartupPath + "\\tmp.bmp"))
                    System.IO.File.Delete(Application.StartupPath + "\\tmp.bmp");
                if (bmpFrame != null)
                {
                    // Saves the composited frame, which already contains the curves copied in at
                    // the end of DrawGraph.
                    bmpFrame.Save(Application.StartupPath + "\\tmp.bmp", System.Drawing.Imaging.ImageFormat.Bmp);
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #region private method

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Exceptions here are swallowed. Any pen not yet created stays null, and DrawGraph's
            // own catch then ends drawing at the first use of it.
            try
            {
                CurvePen0 = new Pen(Color.Black, 1);
                CurvePen1 = new Pen(Color.Green, 1);
                CurvePen2 = new Pen(Color.YellowGreen, 1);
                CurvePen3 = new Pen(Color.Purple, 1);
                CurvePen4 = new Pen(Color.Brown, 1);
                CurvePen5 = new Pen(Color.LightSalmon, 1);
                CurvePen6 = new Pen(Color.BlueViolet, 1);
                CurvePen7 = new Pen(Color.Olive, 1);
                CurvePen8 = new Pen(Color.SteelBlue, 1);
                CurvePen9 = new Pen(Color.Khaki, 1);

                // Alarm colours: red and blue for temperature over and under its limit, brown and
                // dark blue for humidity, grey for error runs.
                NormalTemPen = new Pen(Color.Black, 1);
                NormalHumPen = new Pen(Color.Green, 1);
                AlarmUpTemPen = new Pen(Color.Red, 1);
                AlarmDownTemPen = new Pen(Color.Blue, 1);
                AlarmUpHumPen = new Pen(Color.Brown, 1);
                AlarmDownHumPen = new Pen(Color.DarkBlue, 1);
                ErrorTemPen = new Pen(Color.DimGray, 1);
                ErrorHumPen = new Pen(Color.Gray, 1);
                MarkPen = new Pen(Color.Lime, 1.5f);
                PausePen = new Pen(Color.DarkGray, 1);

                // FramePen is created before BreakLine, FrameDescPen and the other pens that copy
                // its colour, so this order must hold.
                FrameFont = new Font("Arial", 10, FontStyle.Bold);
                FramePen = new Pen(Color.Black);
                BackGroundColor = Color.White;
                DottedLineAxis = new Pen(Color.FromArgb(255, 178, 178, 178), 1)
                {
                    DashStyle = Drawing2D.DashStyle.Dash,
                    DashPattern = new float[] { 4, 3 }
                };
                BreakLine = new Pen(FramePen.Color, 1);

                // These pens copy only the colour from the pens above. Later DashStyle changes to
                // the originals, such as making ErrorTemPen dotted, do not reach them.
                MarkDescPen = new Pen(MarkPen.Color, 6);
                FrameDescPen = new Pen(FramePen.Color, 5);
                NormalNoteTemPen = new Pen(NormalTemPen.Color, 5);
                AlarmUpNoteTemPen = new Pen(AlarmUpTemPen.Color, 5);
                AlarmDownNoteTemPen = new Pen(AlarmDownTemPen.Color, 5);
                AlarmUpNoteHumPen = new Pen(AlarmUpHumPen.Color, 5);
                AlarmDownNoteHumPen = new Pen(AlarmDownHumPen.Color, 5);
                ErrorNotePen = new Pen(ErrorTemPen.Color, 5);
                MarkDisable = true;
                Export = false;

                FrameDescFormat = new StringFormat();
                FrameDescFormat.Alignment = StringAlignment.Far;
                //标记线颜色
                MarkDescTem = new Pen(Color.Black, 2);
                MarkDescHum = new Pen(Color.Green, 2);

                YAxisSeparateNumbre = 6;
                // Display range: a value at or above the upper bound or at or below the lower
                // bound, or a paused row, counts as an error sample. The upper bound is the
                // absolute value of the constant that the lower bound takes as is, so a negative
                // constant gives a band symmetric about zero.
                UpRangeTem = (float)Math.Abs(Consts.Default.ErrorValueSoftware);
                DownRangeTem = Consts.Default.ErrorValueSoftware;
                UpRangeHum = (float)Math.Abs(Consts.Default.ErrorValueSoftware);
                DownRangeHum = Consts.Default.ErrorValueSoftware;

                // AlarmLineUPPen and AlarmLineDownPen hold the same Pen objects as AlarmUpTemPen
                // and AlarmDownTemPen. Setting DashStyle here therefore sets it on those pens as
                // well.
                AlarmLineUPPen = AlarmUpTemPen;
                AlarmLineUPPen.DashStyle = Drawing2D.DashStyle.Solid;
                AlarmLineDownPen = AlarmDownTemPen;
                AlarmLineDownPen.DashStyle = Drawing2D.DashStyle.Solid;

                // drawLmitLine skips any limit value equal to ErrorValue.
                ErrorValue = Consts.Default.ErrorValueSoftware;
                USBTempVAL = Default.USBValueSoftware;
                LowDataVAL = Default.LowValueSoftware;

                TemUnit = "C";
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// 获取要绘制曲线的参数
        /// </summary>
        /// <param name="XDrawStyle">X轴刻度类型，0按时间，1按点数</param>
        /// <param name="curveShowType">曲线显示类型</param>
        private void GetCruveParamete(int XDrawStyle, int curveShowType)
        {
            try
            {
                // With an empty list, every span, scale and limit keeps its previous value;
                // DrawGraph then stops before drawing anything but the background.
                if (DataLoggerEntityList.Count == 0) return;
                // Time axis: the span runs from the earliest first-row Time to the latest last-row
                // Time across all loggers, and the step is the smallest IntervalValue. Only the
                // first and last row of each table are read, so those rows must bound the table's
                // times.
                if (XDrawStyle == 0)
                {
                    xAxisTimeEarliest = Convert.ToDateTime(DataLoggerEntityList[0].RecordDT.Rows[0]["Time"]);
                    xAxisTimeLatest = Convert.ToDateTime(DataLoggerEntityList[0].RecordDT.Rows[DataLoggerEntityList[0].RecordDT.Rows.Count - 1]["Time"]);
                    xAxisIntervalMin = DataLoggerEntityList[0].IntervalValue;
                    for (int i = 0; i < DataLoggerEntityList.Count; i++)
                    {
                        if (xAxisTimeEarliest > Convert.ToDateTime(DataLoggerEntityList[i].RecordDT.Rows[0]["Time"]))
                            xAxisTimeEarliest = Convert.ToDateTime(DataLoggerEntityList[i].RecordDT.Rows[0]["Time"]);
                        if (xAxisTimeLatest < Convert.ToDateTime(DataLoggerEntityList[i].RecordDT.Rows[DataLoggerEntityList[i].RecordDT.Rows.Count - 1]["Time"]))
                            xAxisTimeLatest = Convert.ToDateTime(DataLoggerEntityList[i].RecordDT.Rows[DataLoggerEntityList[i].RecordDT.Rows.Count - 1]["Time"]);
                        if (xAxisIntervalMin > DataLoggerEntityList[i].IntervalValue)
                            xAxisIntervalMin = DataLoggerEntityList[i].IntervalValue;
                    }
                    // Sample count across the span: whole seconds divided by the smallest
                    // interval. DateDiff returns a long, so this is integer division. For example,
                    // 3600 s at 60 s gives 60, which selects the 90/100 tier below. A zero
                    // interval throws here, and the catch leaves the remaining fields unset.
                    CalculatedMaxNumber = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Second, xAxisTimeEarliest, xAxisTimeLatest, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1) / xAxisIntervalMin);
                    int XAxisTotalSecond = (int)DateAndTime.DateDiff(DateInterval.Second, xAxisTimeEarliest, xAxisTimeLatest, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1);
                    // A zero-length span is centred on its single instant with a fixed 0.1 per
                    // unit. It leaves XScaleValue and XWidthDivision as they were, which is 0 on a
                    // fresh instance.
                    if (XAxisTotalSecond == 0)
                    {
                        xAxisCentreTime = xAxisTimeEarliest;
                        xAxisOnePerCent = (float)0.1;
                    }
                    else
                    {
                        // Tier by point count: 10000 or more, 1000 or more, otherwise the
                        // smallest. Each keeps the 0.9 ratio, so only the granularity of
                        // xAxisOnePerCent changes.
                        if (CalculatedMaxNumber >= 10000)
                        {
                            this.XScaleValue = 720;
                            this.XWidthDivision = 800;
                        }
                        else if (CalculatedMaxNumber >= 1000)
                        {
                            this.XScaleValue = 360;
                            this.XWidthDivision = 400;
                        }
                        else
                        {
                            this.XScaleValue = 90;
                            this.XWidthDivision = 100;
                        }
                        // xAxisOnePerCent is seconds per unit of XWidthDivision. With 3600 s it is
                        // 3600 / 90 = 40, so the span covers 90 of 100 units, which is the plot's
                        // 90% of the width. XAxisTotalSecond / 2 is integer division, so an odd
                        // span centres half a second early.
                        xAxisCentreTime = xAxisTimeEarliest.AddSeconds(XAxisTotalSecond / 2);
                        xAxisOnePerCent = (float)Math.Round((double)(XAxisTotalSecond / this.XScaleValue), 2);
                    }
                }
                else if (XDrawStyle == 1)
                {
                    // Zoomed ID axis: the span is 0 to selectedRecordTotal with a step of 1, and
                    // the same tiers apply.
                    if (curveZoomEnable)
                    {
                        xAxisIDMin = 0;
                        xAxisIDMax = selectedRecordTotal;
                        xAxisIntervalMin = 1;
                        CalculatedMaxNumber = selectedRecordTotal;
                        if (CalculatedMaxNumber >= 10000)
                        {
                            XScaleValue = 720;
                            XWidthDivision = 800;
                        }
                        else if (CalculatedMaxNumber >= 1000)
                        {
                            XScaleValue = 360;
                            XWidthDivision = 400;
                        }
                        else
                        {
                            XScaleValue = 90;
                            XWidthDivision = 100;
                        }
                        xAxisCentreID = (selectedStopID - selectedStartID) / 2;
                        xAxisOnePerCent = (float)Math.Round((double)(CalculatedMaxNumber / XScaleValue), 2);
                    }
                    else
                    {
                        // Unzoomed ID axis: the span runs from 0 to the longest table's row count.
                        // xAxisIntervalMin starts at 1 and can only decrease through the min, so
                        // it stays 1 unless some logger reports an interval below 1.
                        xAxisIDMin = 0;
                        xAxisIDMax = DataLoggerEntityList[0].RecordDT.Rows.Count;
                        xAxisIntervalMin = 1;
                        for (int i = 0; i < DataLoggerEntityList.Count; i++)
                        {
                            if (xAxisIDMax < DataLoggerEntityList[i].RecordDT.Rows.Count)
                            {
                                xAxisIDMax = DataLoggerEntityList[i].RecordDT.Rows.Count;
                            }
                            if (xAxisIntervalMin > DataLoggerEntityList[i].IntervalValue)
                                xAxisIntervalMin = DataLoggerEntityList[i].IntervalValue;
                        }
                        CalculatedMaxNumber = xAxisIDMax;
                        if (CalculatedMaxNumber >= 10000)
                        {
                            XScaleValue = 720;
                            XWidthDivision = 800;
                        }
                        else if (CalculatedMaxNumber >= 1000)
                        {
                            XScaleValue = 360;
                            XWidthDivision = 400;
                        }
                        else
                        {
                            XScaleValue = 90;
                            XWidthDivision = 100;
                        }
                        // Example: 500 rows selects the 90/100 tier, puts the centre at ID 250,
                        // and gives xAxisOnePerCent = round(500 / 90, 2) = 5.56 IDs per unit.
                        xAxisCentreID = CalculatedMaxNumber / 2;
                        xAxisOnePerCent = (float)Math.Round((double)(CalculatedMaxNumber / XScaleValue), 2);
                    }
                }
                //状态栏上最终温度最大值、最小值
                float MaxValueT;
                float MinValueT;
                //初始化曲线图最大和最小的温湿度值
                MaxValueT = -100;
                // Starting extremes for the searches below. A logger's maximum replaces MaxValueT
                // only if it is above −100, and a minimum replaces MinValueT only if it is below
                // 100.
                MinValueT = 100;
                float totalTemp = 0;
                int totalCount = 0;
                // Type 0 takes both ranges from the first logger only, even when several are
                // listed.
                if (curveShowType == 0)
                {
                    yMaxVT = (float)DataLoggerEntityList[0].MaxTemValue;
                    yMinVT = (float)DataLoggerEntityList[0].MinTemValue;
                    yAxisCentralT = (float)((yMaxVT + yMinVT) / 2);
                    // Divided by 80 because the range fills 80% of the height. A 20-unit range
                    // gives 0.25 per percent, and its centre lands at 50% of the height.
                    yAxisPracticalScaleT = (float)(yMaxVT - yMinVT) / 80;

                    yMaxVH = (float)DataLoggerEntityList[0].MaxHumiValue;
                    yMinVH = (float)DataLoggerEntityList[0].MinHumiValue;
                    yAxisCentralH = (float)((yMaxVH + yMinVH) / 2);
                    yAxisPracticalScaleH = (float)(yMaxVH - yMinVH) / 80;
                }
                else if (curveShowType == 1)
                {
                    // Type 1 also fills the statistics: the time and serial_travel of the overall
                    // maximum and minimum, and the sum and count of valid temperatures for the
                    // average.
                    for (int j = 0; j < DataLoggerEntityList.Count; j++)
                    {
                        if (MaxValueT < DataLoggerEntityList[j].MaxTemValue)
                        {
                            MaxValueT = DataLoggerEntityList[j].MaxTemValue;
                            statisticalMaxTimeT = DataLoggerEntityList[j].MaxRecordTime;
                            statisticalMaxSerialT = DataLoggerEntityList[j].SerialNum + "_" + DataLoggerEntityList[j].TravelNum;
                        }
                        if (MinValueT > DataLoggerEntityList[j].MinTemValue)
                        {
                            MinValueT = DataLoggerEntityList[j].MinTemValue;
                            statisticalMinTimeT = DataLoggerEntityList[j].MinRecordTime;
                            statisticalMinSerialT = DataLoggerEntityList[j].SerialNum + "_" + DataLoggerEntityList[j].TravelNum;
                        }

                        totalTemp += DataLoggerEntityList[j].ValidTemSum;
                        totalCount += DataLoggerEntityList[j].ValidTemCount;

                        yMaxVT = MaxValueT;
                        yMinVT = MinValueT;
                    }
                    // This is float division, so if no logger has valid samples (totalCount 0) it
                    // yields NaN or infinity instead of throwing.
                    statisticalAverageT = totalTemp / (float)totalCount;
                    yAxisCentralT = (float)((yMaxVT + yMinVT) / 2d);
                    yAxisPracticalScaleT = (float)(yMaxVT - yMinVT) / 80;
                }
                else if (curveShowType == 2)
                {
                    // Type 2 only considers loggers whose Sensor2AlarmAviable is set.
                    for (int j = 0; j < DataLoggerEntityList.Count; j++)
                    {
                        if (DataLoggerEntityList[j].Sensor2AlarmAviable)
                        {
                            if (MaxValueT < DataLoggerEntityList[j].MaxHumiValue)
                                MaxValueT = DataLoggerEntityList[j].MaxHumiValue;
                            if (MinValueT > DataLoggerEntityList[j].MinHumiValue)
                                MinValueT = DataLoggerEntityList[j].MinHumiValue;
                        }

                    }
                    yMaxVH = MaxValueT;
                    yMinVH = MinValueT;
                    yAxisCentralH = (float)((yMaxVH + yMinVH) / 2d);
                    yAxisPracticalScaleH = (float)(yMaxVH - yMinVH) / 80;

                    // If no logger qualified, the sentinels survive and are replaced by 10 and 0.
                    // This happens only after the centre (0) and scale (−200 / 80 = −2.5) were
                    // computed from them; the floor check below then turns that scale into 0.025.
                    if (yMaxVH == -100)
                        yMaxVH = 10;
                    if (yMinVH == 100)
                        yMinVH = 0;
                }
                else if (curveShowType == 3)
                {
                    // Type 3 merges temperature and humidity into one range, using ±400 as
                    // starting extremes. The result goes only into the temperature fields.
                    float tempMaxTem = -400;
                    float tempMaxHum = -400;
                    float tempMinTem = 400;
                    float tempMinHum = 400;
                    for (int i = 0; i < DataLoggerEntityList.Count; i++)
                    {
                        tempMaxTem = Math.Max(DataLoggerEntityList[i].MaxTemValue, tempMaxTem);
                        tempMinTem = Math.Min(DataLoggerEntityList[i].MinTemValue, tempMinTem);
                        tempMaxHum = Math.Max(DataLoggerEntityList[i].MaxHumiValue, tempMaxHum);
                        tempMinHum = Math.Min(DataLoggerEntityList[i].MinHumiValue, tempMinHum);
                    }
                    yMaxVT = Math.Max(tempMaxTem, tempMaxHum);
                    yMinVT = Math.Min(tempMinTem, tempMinHum);
                    yAxisCentralT = (float)((yMaxVT + yMinVT) / 2d);
                    yAxisPracticalScaleT = (float)(yMaxVT - yMinVT) / 80;
                }
                // Floor on the scales: a range narrower than 2 units, including zero or negative,
                // is treated as 2 units (0.025 per percent). This keeps the divisions by scale in
                // the percentage mapping finite.
                if (yAxisPracticalScaleT * 80 < 2)
                {
                    yAxisPracticalScaleT = 0.025F;
                }
                if (yAxisPracticalScaleH * 80 < 2)
                {
                    yAxisPracticalScaleH = 0.025F;
                }

                // Set default parameters
                XAxisLabelNumber = 10;
                // Ten X labels and twelve Y grid steps. DrawFrame derives the Y tick values from
                // YAxisGridNumber − 1 = 11 intervals.
                YAxisGridNumber = 12;

                TempUpperLimit = new List<float>();
                TempLowerLimit = new List<float>();
                // The humidity limits start at the rounded data range, so they enclose the data
                // before the loop below widens them to configured limits.
                HumiUpperLimit = (float)Math.Ceiling(yMaxVH);
                HumiLowerLimit = (float)Math.Floor(yMinVH);
                HumiAlarmExist = false;
                // Label spacing in seconds. When ten sample intervals end before the latest time,
                // CalculatedMaxNumber + 1 samples are spread over ten labels, rounded up: at 60 s
                // and 60 samples, ceil(61 / 10) = 7, so labels are 420 s apart. Otherwise labels
                // are one interval apart. On the ID axis the times are never set, so the second
                // case applies whenever the interval is positive.
                DateTime tempTime = xAxisTimeEarliest.AddSeconds(xAxisIntervalMin * XAxisLabelNumber);
                int time = tempTime.CompareTo(xAxisTimeLatest);
                if (time < 0)
                {
                    XAxisLabelInterval = (float)(xAxisIntervalMin * Math.Ceiling((double)(CalculatedMaxNumber + 1) / XAxisLabelNumber));
                }
                else
                {
                    XAxisLabelInterval = xAxisIntervalMin;
                }

                // Limits are gathered from every logger, skipping entries whose description is
                // NotApplicable. The temperature loops stop at Length − 1, so the last element of
                // each temperature limit array is not read. Only index 0 of the humidity arrays is
                // used.
                foreach (Parameters loggerPar in DataLoggerEntityList)
                {
                    for (int i = 0; i < loggerPar.UpperLimitTempValue.Length - 1; i++)
                    {
                        if (loggerPar.UpperLimitTempDSC[i] != Default.NotApplicable)
                        {
                            TempUpperLimit.Add(loggerPar.UpperLimitTempValue[i]);
                        }
                    }
                    for (int i = 0; i < loggerPar.LowerLimitTempValue.Length - 1; i++)
                    {
                        if (loggerPar.LowerLimitTempDSC[i] != Default.NotApplicable)
                        {
                            TempLowerLimit.Add(loggerPar.LowerLimitTempValue[i]);
                        }
                    }
                    if (loggerPar.UpperLimitHumiDSC[0] != Default.NotApplicable)
                    {
                        HumiAlarmExist = true;
                        if (HumiUpperLimit < loggerPar.UpperLimitHumiValue[0])
                        {
                            HumiUpperLimit = loggerPar.UpperLimitHumiValue[0];
                        }
                    }
                    if (loggerPar.LowerLimitHumiDSC[0] != Default.NotApplicable)
                    {
                        HumiAlarmExist = true;
                        if (HumiLowerLimit > loggerPar.LowerLimitHumiValue[0])
                        {
                            HumiLowerLimit = loggerPar.LowerLimitHumiValue[0];
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 开始绘制曲线图
        /// </summary>
        /// <param name="allowDrawC">允许绘制的记录仪序列</param>
        /// <param name="xStyle">X轴刻度类型： 绝对时间、绝对点数</param>
        private void DrawGraph(List<bool> allowDrawC, int xStyle)
        {

            try
            {
                // Error runs of every curve are drawn with ErrorTemPen, so it is made dotted
                // before any curve is drawn.
                ErrorTemPen.DashStyle = Drawing2D.DashStyle.Dot;
                ErrorHumPen.DashStyle = Drawing2D.DashStyle.Dot;

                // New bitmaps on every call. A new Bitmap starts fully transparent, which lets
                // bmpCurve be laid over the frame later without hiding the grid.
                bmpCurve = new Bitmap(GraphWidth, GraphHeight);
                bmpFrame = new Bitmap(GraphWidth, GraphHeight);
                graphCurve = Graphics.FromImage(bmpCurve);
                graphFrame = Graphics.FromImage(bmpFrame);
                this.graphFrame.SmoothingMode = Drawing2D.SmoothingMode.HighQuality;
                this.graphCurve.SmoothingMode = Drawing2D.SmoothingMode.HighQuality;
                graphFrame.CompositingQuality = Drawing2D.CompositingQuality.AssumeLinear;
                graphFrame.InterpolationMode = Drawing2D.InterpolationMode.HighQualityBicubic;

                graphFrame.Clear(BackGroundColor);

                // `|` evaluates both operands, so with an empty list the index throws and the
                // catch ends the method. Either way only the white background is left.
                if (DataLoggerEntityList.Count == 0 | DataLoggerEntityList[0].RecordDT == null) return;

                //画背景
                DrawFrame(xStyle);

                // A lone logger is drawn with the alarm-aware pens and gets the in-image legend;
                // its lbtxt_C control is not touched.
                if (DataLoggerEntityList.Count == 1)
                {
                    // allowDrawC is CurveDisplayState. Export is false after Init, so the
                    // selection flag alone decides.
                    if (allowDrawC[0] || Export)
                    {
                        DrawCurve(DataLoggerEntityList[0], NormalTemPen, NormalHumPen, AlarmUpTemPen, AlarmDownTemPen, AlarmUpHumPen, AlarmDownHumPen, ErrorTemPen, xStyle);
                    }
                }
                else
                {
                    // Loggers beyond index 9 match no case and are not drawn. Each drawn logger's
                    // legend control i receives its pen colour and serial number first. Because
                    // all six curve pens are the same CurvePen i, alarm state does not change the
                    // colour here.
                    for (int i = 0; i < DataLoggerEntityList.Count; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                if (allowDrawC[0] || Export)
                                {
                                    dispalyCurveColor(CurvePen0.Color, DataLoggerEntityList[i].SerialNum, this.lbtxt_C[0]);
                                    DrawCurve(DataLoggerEntityList[i], CurvePen0, CurvePen0, CurvePen0, CurvePen0, CurvePen0, CurvePen0, ErrorTemPen, xStyle);
                                }
                                break;
                            case 1:
                                if (allowDrawC[1] || Export)
                                {
                                    dispalyCurveColor(CurvePen1.Color, DataLoggerEntityList[i].SerialNum, this.lbtxt_C[1]);
                                    DrawCurve(DataLoggerEntityList[i], CurvePen1, CurvePen1, CurvePen1, CurvePen1, CurvePen1, CurvePen1, ErrorTemPen, xStyle);
                                }
                                break;
                            case 2:
                                if (allowDrawC[2] || Export)
                                {
                                    dispalyCurveColor(CurvePen2.Color, DataLoggerEntityList[i].SerialNum, this.lbtxt_C[2]);
                                    DrawCurve(DataLoggerEntityList[i], CurvePen2, CurvePen2, CurvePen2, CurvePen2, CurvePen2, CurvePen2, ErrorTemPen, xStyle);
                                }
                                break;
                            case 3:
                                if (allowDrawC[3] || Export)
                                {
                                    dispalyCurveColor(CurvePen3.Color, DataLoggerEntityList[i].SerialNum, this.lbtxt_C[3]);
                                    DrawCurve(DataLoggerEntityList[i], CurvePen3, CurvePen3, CurvePen3, CurvePen3, CurvePen3, CurvePen3, ErrorTemPen, xStyle);
                                }
                                break;
                            case 4:
                                if (allowDrawC[4] || Export)
                                {
                                    dispalyCurveColor(CurvePen4.Color, DataLoggerEntityList[i].SerialNum, this.lbtxt_C[4]);
                                    DrawCurve(DataLoggerEntityList[i], CurvePen4, CurvePen4, CurvePen4, CurvePen4, CurvePen4, CurvePen4, ErrorTemPen, xStyle);
                                }
                                break;
                            case 5:
                                if (allowDrawC[5] || Export)
                                {
                                    dispalyCurveColor(CurvePen5.Color, DataLoggerEntityList[i].SerialNum, this.lbtxt_C[5]);
                                    DrawCurve(DataLoggerEntityList[i], CurvePen5, CurvePen5, CurvePen5, CurvePen5, CurvePen5, CurvePen5, ErrorTemPen, xStyle);
                                }
                                break;
                            case 6:
                                if (allowDrawC[6] || Export)
                                {
                                    dispalyCurveColor(CurvePen6.Color, DataLoggerEntityList[i].SerialNum, this.lbtxt_C[6]);
                                    DrawCurve(DataLoggerEntityList[i], CurvePen6, CurvePen6, CurvePen6, CurvePen6, CurvePen6, CurvePen6, ErrorTemPen, xStyle);
                                }
                                break;
                            case 7:
                                if (allowDrawC[7] || Export)
                                {
                                    dispalyCurveColor(CurvePen7.Color, DataLoggerEntityList[i].SerialNum, this.lbtxt_C[7]);
                                    DrawCurve(DataLoggerEntityList[i], CurvePen7, CurvePen7, CurvePen7, CurvePen7, CurvePen7, CurvePen7, ErrorTemPen, xStyle);
                                }
                                break;
                            case 8:
                                if (allowDrawC[8] || Export)
                                {
                                    dispalyCurveColor(CurvePen8.Color, DataLoggerEntityList[i].SerialNum, this.lbtxt_C[8]);
                                    DrawCurve(DataLoggerEntityList[i], CurvePen8, CurvePen8, CurvePen8, CurvePen8, CurvePen8, CurvePen8, ErrorTemPen, xStyle);
                                }
                                break;
                            case 9:
                                if (allowDrawC[9] || Export)
                                {
                                    dispalyCurveColor(CurvePen9.Color, DataLoggerEntityList[i].SerialNum, this.lbtxt_C[9]);
                                    DrawCurve(DataLoggerEntityList[i], CurvePen9, CurvePen9, CurvePen9, CurvePen9, CurvePen9, CurvePen9, ErrorTemPen, xStyle);
                                }
                                break;

                        }
                    }
                }

                // Source and destination rectangles are identical, so the curve bitmap is copied
                // 1:1, but only inside the plot area. For a 1000x600 image that is x 51–949 and y
                // 57–541, just inside the border at 50/950 and 55/545. Anything DrawCurve put
                // outside that area is dropped.
                Rectangle CurveFrameSize = new Rectangle(
                    (int)(GraphWidth * 0.05 + 1),
                    (int)(GraphHeight * 0.1 - 3),
                    (int)(Math.Truncate(GraphWidth * 0.9) - 1),
                    (int)(Math.Truncate(GraphHeight * 0.8) + 5)
                    );
                Rectangle CurveSize = new Rectangle(
                    (int)(GraphWidth * 0.05 + 1),
                    (int)(GraphHeight * 0.1 - 3),
                    (int)(Math.Truncate(GraphWidth * 0.9) - 1),
                    (int)(Math.Truncate(GraphHeight * 0.8) + 5)
                    );
                //把曲线写到背景中
                this.graphFrame.DrawImage(this.bmpCurve, CurveFrameSize, CurveSize, GraphicsUnit.Pixel);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 绘制曲线图的背景网格
        /// </summary>
        private void DrawFrame(int XStyle)
        {
            try
            {
                // Plot border drawn with a 2-pixel pen at 5% and 95% of the width, and 5 px
                // outside the 10% and 90% height lines. For 1000x600 this gives x 50–950 and y
                // 55–545. Later range tests use these same limits, strictly.
                System.Drawing.Pen tmpPen = new Pen(Color.Black, 2);
                graphFrame.DrawLine(tmpPen, (int)(GraphWidth * 0.05), (int)(GraphHeight * 0.1) - 5, (int)(GraphWidth * 0.05), (int)(GraphHeight * 0.9) + 5);
                graphFrame.DrawLine(tmpPen, (int)(GraphWidth * 0.05), (int)(GraphHeight * 0.1) - 5, (int)(GraphWidth * 0.95), (int)(GraphHeight * 0.1) - 5);
                graphFrame.DrawLine(tmpPen, (int)(GraphWidth * 0.05), (int)(GraphHeight * 0.9) + 5, (int)(GraphWidth * 0.95), (int)(GraphHeight * 0.9) + 5);
                graphFrame.DrawLine(tmpPen, (int)(GraphWidth * 0.95), (int)(GraphHeight * 0.1) - 5, (int)(GraphWidth * 0.95), (int)(GraphHeight * 0.9) + 5);

                //"文字"

                Font tempFont = new Font("Arial", 8);
                Font tempFont_zi = new Font("Arial", 12, FontStyle.Bold);
                // Legend entries are drawn in the image only for a single logger. With several
                // loggers only an axis title is drawn, because their legend lives in lbtxt_C.
                bool singleCurve = DataLoggerEntityList.Count == 1;
                if (singleCurve)
                {
                    // Type 0 legend is built right to left, with temperature entries at y 10 and
                    // humidity entries 20 px lower. Each entry draws a swatch, then right-aligned
                    // text ending left of it, then steps left by fixed amounts. For width 1000 the
                    // first swatch spans 913–935 with text ending at 910, and the next block
                    // starts at 840.
                    if (this.CurveShowType == 0)
                    {
                        string tc = T._m("故障温度", "Error(Te)");
                        string tc2 = T._m("故障湿度", "Error(Hu)");

                        int offset_x = (int)(GraphWidth * 0.95) - 5;
                        int offset_ted = 3;
                        int offset_textShow = 40;
                        int offset_length = 20;
                        int offset_margin = 10;
                        int offset_margin2 = 10;
                        int offset_h = 3;

                        // Unit labels: sensor 1's unit sits above the left axis, and sensor 2's
                        // unit sits right of the right axis.
                        graphFrame.DrawString(string.Format("[{0}]", Public.Sensor1Unit), tempFont_zi, FramePen.Brush, (float)((int)(GraphWidth * 0.05) - 5), 20, FrameDescFormat);
                        graphFrame.DrawString(string.Format("[{0}]", Public.Sensor2Unit), tempFont_zi, FramePen.Brush, (float)((int)(GraphWidth * 0.95) + 50), 20, FrameDescFormat);

                        // Error-run swatches use 3 px with a custom 1 / 0.5 dash, so they look
                        // like the dotted error segments.
                        Pen curvePen1 = new Pen(ErrorTemPen.Color, 3);
                        curvePen1.DashStyle = Drawing2D.DashStyle.Custom;
                        curvePen1.DashPattern = new float[] { 1, 0.5f };

                        Pen curvePen2 = new Pen(ErrorHumPen.Color, 3);
                        curvePen2.DashStyle = Drawing2D.DashStyle.Custom;
                        curvePen2.DashPattern = new float[] { 1, 0.5f };

                        graphFrame.DrawLine(curvePen1, offset_x - offset_length - 12, offset_margin2, offset_x - 10, offset_margin2);
                        graphFrame.DrawLine(curvePen2, offset_x - offset_length - 12, offset_margin2 + 20, offset_x - 10, offset_margin2 + 20);
                        offset_x = offset_x - offset_length - 2 - offset_margin - offset_ted;

                        graphFrame.DrawString(tc, tempFont, FramePen.Brush, offset_x, offset_h, FrameDescFormat);
                        graphFrame.DrawString(tc2, tempFont, FramePen.Brush, offset_x, offset_h + 20, FrameDescFormat);

                        tc = T._m("温度下限", "Below(Te)");
                        tc2 = T._m("湿度下限", "Below(Hu)");
                        offset_x = offset_x - offset_textShow - offset_margin - offset_length;
                        graphFrame.DrawLine(new Pen(AlarmDownTemPen.Color, 2), offset_x - offset_length - 12, offset_margin2, offset_x - 10, offset_margin2);
                        graphFrame.DrawLine(new Pen(AlarmDownHumPen.Color, 2), offset_x - offset_length - 12, offset_margin2 + 20, offset_x - 10, offset_margin2 + 20);
                        offset_x = offset_x - offset_length - 2 - offset_margin - offset_ted;

                        graphFrame.DrawString(tc, tempFont, FramePen.Brush, offset_x, offset_h, FrameDescFormat);
                        graphFrame.DrawString(tc2, tempFont, FramePen.Brush, offset_x, offset_h + 20, FrameDescFormat);

                        tc = T._m("温度上限", "Over(Te)");
                        tc2 = T._m("湿度上限", "Over(Hu)");
                        offset_x = offset_x - offset_textShow - offset_margin - offset_length;
                        graphFrame.DrawLine(new Pen(AlarmUpTemPen.Color, 2), offset_x - offset_length - 12, offset_margin2, offset_x - 10, offset_margin2);
                        graphFrame.DrawLine(new Pen(AlarmUpHumPen.Color, 2), offset_x - offset_length - 12, offset_margin2 + 20, offset_x - 10, offset_margin2 + 20);
                        offset_x = offset_x - offset_length - 2 - offset_margin - offset_ted;

                        graphFrame.DrawString(tc, tempFont, FramePen.Brush, offset_x, offset_h, FrameDescFormat);
                        graphFrame.DrawString(tc2, tempFont, FramePen.Brush, offset_x, offset_h + 20, FrameDescFormat);

                        tc = T._m("温度曲线", "Normal");
                        tc2 = T._m("湿度曲线", "Humidity");
                        offset_x = offset_x - offset_textShow - offset_margin - offset_length;
                        graphFrame.DrawLine(MarkDescTem, offset_x - offset_length - 12, offset_margin2, offset_x - 10, offset_margin2);
                        graphFrame.DrawLine(MarkDescHum, offset_x - offset_length - 12, offset_margin2 + 20, offset_x - 10, offset_margin2 + 20);
                        offset_x = offset_x - offset_length - 2 - offset_margin - offset_ted;

                        graphFrame.DrawString(tc, tempFont, FramePen.Brush, offset_x, offset_h, FrameDescFormat);
                        graphFrame.DrawString(tc2, tempFont, FramePen.Brush, offset_x, offset_h + 20, FrameDescFormat);
                    }
                    else if (this.CurveShowType == 1)
                    {
                        // Type 1 legend on one row. The step sizes include each label's character
                        // count, so longer sensor names push later entries further left. In
                        // English, two of the steps move a further 15 px.
                        string tc = T._("故障") + Public.Sensor1Name;
                        string tc2 = Public.Sensor1Name + T._("下限");
                        string tc3 = Public.Sensor1Name + T._("上限");
                        string tc4 = Public.Sensor1Name;

                        int offset_x = (int)(GraphWidth * 0.95) - 15;
                        int offset_length = 3;
                        int offset_textShow = 50;
                        int offset_markLineWidth = 20;
                        int offset_histotyNormalCurveLength = 0;
                        int offset_marginR = 10;
                        int offset_marginT = 3;
                        if (T.CurrLang == "en")
                        {
                            offset_histotyNormalCurveLength = 15;
                        }

                        graphFrame.DrawString(string.Format("[{0}]", Public.Sensor1Unit), tempFont_zi, FramePen.Brush, (float)((int)(GraphWidth * 0.05) - 5), 20, FrameDescFormat);

                        Pen curvePen1 = new Pen(ErrorTemPen.Color, 3);
                        curvePen1.DashStyle = Drawing2D.DashStyle.Custom;
                        curvePen1.DashPattern = new float[] { 1, 0.5f };

                        offset_x = offset_x - offset_markLineWidth - offset_length;
                        graphFrame.DrawLine(curvePen1, offset_x, offset_marginR, offset_x + offset_markLineWidth, offset_marginR);
                        offset_x = offset_x - tc.Length;

                        graphFrame.DrawString(tc, tempFont, FramePen.Brush, offset_x, offset_marginT, FrameDescFormat);

                        offset_x = offset_x - offset_markLineWidth * 2 - offset_length - offset_textShow - tc.Length * 2;

                        graphFrame.DrawLine(new Pen(AlarmDownTemPen.Color, 2), offset_x, offset_marginR, offset_x + offset_markLineWidth, offset_marginR);
                        offset_x = offset_x - tc2.Length + offset_length;

                        graphFrame.DrawString(tc2, tempFont, FramePen.Brush, offset_x, offset_marginT, FrameDescFormat);

                        offset_x = offset_x - offset_markLineWidth * 2 - offset_length - offset_textShow - tc2.Length * 2 - offset_histotyNormalCurveLength;
                        graphFrame.DrawLine(new Pen(AlarmUpTemPen.Color, 2), offset_x, offset_marginR, offset_x + offset_markLineWidth, offset_marginR);
                        offset_x = offset_x - tc3.Length + offset_length;

                        graphFrame.DrawString(tc3, tempFont, FramePen.Brush, offset_x, offset_marginT, FrameDescFormat);

                        offset_x = offset_x - offset_markLineWidth * 2 - offset_length - offset_textShow - tc3.Length * 2 - offset_histotyNormalCurveLength;

                        graphFrame.DrawLine(MarkDescTem, offset_x, offset_marginR, offset_x + offset_markLineWidth, offset_marginR);
                        offset_x = offset_x - tc3.Length + offset_length;

                        graphFrame.DrawString(tc4, tempFont, FramePen.Brush, offset_x, offset_marginT, FrameDescFormat);
                    }
                    else if (this.CurveShowType == 2)
                    {
                        // Type 2 legend on one row for sensor 2: error, lower limit, upper limit
                        // and curve, each stepping left by fixed amounts like type 0.
                        string tc = T._("故障") + Public.Sensor2Name;

                        int offset_x = (int)(GraphWidth * 0.95) - 5;
                        int offset_length = 3;
                        int offset_textShow = 40;
                        int offset_markLineWidth = 20;
                        int offset_margin = 10;
                        int offset_marginR = 10;
                        int offset_h = 3;

                        graphFrame.DrawString(string.Format("[{0}]", Public.Sensor2Unit), tempFont_zi, FramePen.Brush, (float)((int)(GraphWidth * 0.05) + 10), 20, FrameDescFormat);

                        Pen curvePen1 = new Pen(ErrorHumPen.Color, 3);
                        curvePen1.DashStyle = Drawing2D.DashStyle.Custom;
                        curvePen1.DashPattern = new float[] { 1, 0.5f };

                        graphFrame.DrawLine(curvePen1, offset_x - offset_markLineWidth - 12, offset_marginR, offset_x - 10, offset_marginR);
                        offset_x = offset_x - offset_markLineWidth - 2 - offset_margin - offset_length;

                        graphFrame.DrawString(tc, tempFont, FramePen.Brush, offset_x, offset_h, FrameDescFormat);

                        tc = Public.Sensor2Name + T._("下限");

                        offset_x = offset_x - offset_textShow - offset_margin - offset_markLineWidth;

                        graphFrame.DrawLine(new Pen(AlarmDownHumPen.Color, 2), offset_x - offset_markLineWidth - 12, offset_marginR, offset_x - 10, offset_marginR);
                        offset_x = offset_x - offset_markLineWidth - 2 - offset_margin - offset_length;
                        graphFrame.DrawString(tc, tempFont, FramePen.Brush, offset_x, offset_h, FrameDescFormat);

                        tc = Public.Sensor2Name + T._("上限");

                        offset_x = offset_x - offset_textShow - offset_margin - offset_markLineWidth;
                        graphFrame.DrawLine(new Pen(AlarmUpHumPen.Color, 2), offset_x - offset_markLineWidth - 12, offset_marginR, offset_x - 10, offset_marginR);
                        offset_x = offset_x - offset_markLineWidth - 2 - offset_margin - offset_length;

                        graphFrame.DrawString(tc, tempFont, FramePen.Brush, offset_x, offset_h, FrameDescFormat);

                        tc = Public.Sensor2Name + T._("曲线");

                        offset_x = offset_x - offset_textShow - offset_margin - offset_markLineWidth;

                        graphFrame.DrawLine(MarkDescHum, offset_x - offset_markLineWidth - 12, offset_marginR, offset_x - 10, offset_marginR);
                        offset_x = offset_x - offset_markLineWidth - 2 - offset_margin - offset_length;

                        graphFrame.DrawString(tc, tempFont, FramePen.Brush, offset_x, offset_h, FrameDescFormat);
                    }
                    else if (this.CurveShowType == 3)
                    {
                        // Type 3 legend has the same layout as type 0. The two rows carry sensor 1
                        // and sensor 2 names, since both share one scale.
                        string tc = T._m("故障温度1", "Error(Te1)");
                        string tc2 = T._m("故障温度2", "Error(Te2)");

                        int offset_x = (int)(GraphWidth * 0.95) - 5;
                        int offset_ted = 3;
                        int offset_textShow = 40;
                        int offset_length = 20;
                        int offset_margin = 10;
                        int offset_margin2 = 10;
                        int offset_h = 3;

                        graphFrame.DrawString(string.Format("[{0}]", Public.Sensor1Unit), tempFont_zi, FramePen.Brush, (float)((int)(GraphWidth * 0.05) - 5), 20, FrameDescFormat);

                        Pen curvePen1 = new Pen(ErrorTemPen.Color, 3);
                        curvePen1.DashStyle = Drawing2D.DashStyle.Custom;
                        curvePen1.DashPattern = new float[] { 1, 0.5f };

                        Pen curvePen2 = new Pen(ErrorHumPen.Color, 3);
                        curvePen2.DashStyle = Drawing2D.DashStyle.Custom;
                        curvePen2.DashPattern = new float[] { 1, 0.5f };

                        graphFrame.DrawLine(curvePen1, offset_x - offset_length - 12, offset_margin2, offset_x - 10, offset_margin2);
                        graphFrame.DrawLine(curvePen2, offset_x - offset_length - 12, offset_margin2 + 20, offset_x - 10, offset_margin2 + 20);
                        offset_x = offset_x - offset_length - 2 - offset_margin - offset_ted;

                        graphFrame.DrawString(tc, tempFont, FramePen.Brush, offset_x, offset_h, FrameDescFormat);
                        graphFrame.DrawString(tc2, tempFont, FramePen.Brush, offset_x, offset_h + 20, FrameDescFormat);

                        tc = T._m("温度1下限", "Below(Te1)");
                        tc2 = T._m("温度2下限", "Below(Te2)");
                        offset_x = offset_x - offset_textShow - offset_margin - offset_length;
                        graphFrame.DrawLine(new Pen(AlarmDownTemPen.Color, 2), offset_x - offset_length - 12, offset_margin2, offset_x - 10, offset_margin2);
                        graphFrame.DrawLine(new Pen(AlarmDownHumPen.Color, 2), offset_x - offset_length - 12, offset_margin2 + 20, offset_x - 10, offset_margin2 + 20);
                        offset_x = offset_x - offset_length - 2 - offset_margin - offset_ted;

                        graphFrame.DrawString(tc, tempFont, FramePen.Brush, offset_x, offset_h, FrameDescFormat);
                        graphFrame.DrawString(tc2, tempFont, FramePen.Brush, offset_x, offset_h + 20, FrameDescFormat);

                        tc = T._m("温度1上限", "Over(Te1)");
                        tc2 = T._m("温度2上限", "Over(Te2)");
                        offset_x = offset_x - offset_textShow - offset_margin - offset_length;
                        graphFrame.DrawLine(new Pen(AlarmUpTemPen.Color, 2), offset_x - offset_length - 12, offset_margin2, offset_x - 10, offset_margin2);
                        graphFrame.DrawLine(new Pen(AlarmUpHumPen.Color, 2), offset_x - offset_length - 12, offset_margin2 + 20, offset_x - 10, offset_margin2 + 20);
                        offset_x = offset_x - offset_length - 2 - offset_margin - offset_ted;

                        graphFrame.DrawString(tc, tempFont, FramePen.Brush, offset_x, offset_h, FrameDescFormat);
                        graphFrame.DrawString(tc2, tempFont, FramePen.Brush, offset_x, offset_h + 20, FrameDescFormat);

                        tc = Public.Sensor1Name;
                        tc2 = Public.Sensor2Name;

                        offset_x = offset_x - offset_textShow - offset_margin - offset_length;
                        graphFrame.DrawLine(MarkDescTem, offset_x - offset_length - 12, offset_margin2, offset_x - 10, offset_margin2);
                        graphFrame.DrawLine(MarkDescHum, offset_x - offset_length - 12, offset_margin2 + 20, offset_x - 10, offset_margin2 + 20);
                        offset_x = offset_x - offset_length - 2 - offset_margin - offset_ted;

                        graphFrame.DrawString(tc, tempFont, FramePen.Brush, offset_x, offset_h, FrameDescFormat);
                        graphFrame.DrawString(tc2, tempFont, FramePen.Brush, offset_x, offset_h + 20, FrameDescFormat);
                    }
                }
                else
                {
                    // Several loggers: a single axis title with sensor name and unit, for sensor 2
                    // in type 2 and sensor 1 otherwise.
                    if (this.CurveShowType == 2)
                    {
                        graphFrame.DrawString(Public.Sensor2Name + Public.Sensor2Unit, FrameFont, FramePen.Brush, (float)((int)(GraphWidth * 0.05) + 50), 3, FrameDescFormat);
                    }
                    else
                    {
                        graphFrame.DrawString(Public.Sensor1Name + Public.Sensor1Unit, FrameFont, FramePen.Brush, (float)((int)(GraphWidth * 0.05) + 50), 3, FrameDescFormat);
                    }
                }

                Pen TextPen = new Pen(Color.Black);

                #region 画Y轴文字

                if (this.CurveShowType == 0)
                {
                    // Type 0: the temperature range is widened to include every temperature limit.
                    // MaxY is then stretched so the span is a whole multiple of 11 intervals:
                    // 10..35 gives ceil(25 / 11) = 3, MaxY 43 and a tick interval of 3.0. Humidity
                    // ticks use their own interval, (HumiUpperLimit − HumiLowerLimit) / 10,
                    // starting from HumiLowerLimit.
                    float MinY = yMinVT;
                    float MaxY = yMaxVT;

                    float MinLimit = TempLowerLimit.Count > 0 ? TempLowerLimit.Min() : MinY;
                    float MaxLimit = TempUpperLimit.Count > 0 ? TempUpperLimit.Max() : MaxY;

                    if (MinY > MinLimit)
                    {
                        MinY = MinLimit;
                    }
                    if (MaxY < MaxLimit)
                    {
                        MaxY = MaxLimit;
                    }
                    MaxY = (float)(MinY + Math.Ceiling((MaxY - MinY) / (YAxisGridNumber - 1)) * (YAxisGridNumber - 1));
                    int Index = 1; // The index of the current tick
                    float TempTickInterval = (float)Math.Round((MaxY - MinY) / (YAxisGridNumber - 1), 1); // Calculate the interval
                    float HumTickInterval = (float)Math.Round((HumiUpperLimit - HumiLowerLimit) / (YAxisGridNumber - 2), 1);
                    // Plot height between the border lines. For height 600 it is |55 − 545| = 490
                    // px, so one grid step is 490 / 12 ≈ 40.83 px.
                    int GraphValueHeight = Math.Abs((int)(GraphHeight * 0.1) - 5 - ((int)(GraphHeight * 0.9) + 5));
                    float YAxisOneAxisIntervalPixel = (GraphValueHeight / (float)YAxisGridNumber);
                    // When MinY equals MaxY the tick interval is 0, and this float division gives
                    // infinity rather than throwing.
                    YAxisOneTenthTemp = YAxisOneAxisIntervalPixel / (TempTickInterval * 10); // Convert tick interval to pixels
                    YAxisOneTenthHumi = YAxisOneAxisIntervalPixel / (HumTickInterval * 10); // Convert tick interval to pixels

                    //because blow the line,so use this task to limit them
                    float YAxisCountValue = 0;
                    // The loop walks up from the bottom border in grid steps. The first step lands
                    // exactly on the border and fails the strict test, so Index 1 sits one step up
                    // (row 504 for height 600). Eleven ticks are drawn, with values MinY through
                    // MinY + 10 intervals.
                    while (YAxisCountValue < GraphValueHeight)
                    {
                        int YAxisDraw = (int)((int)(GraphHeight * 0.9) + 5 - YAxisCountValue);
                        if (YAxisDraw > (int)(GraphHeight * 0.1) - 5 && YAxisDraw < (int)(GraphHeight * 0.9) + 5)
                        {
                            float tempValue = MinY + TempTickInterval * (Index - 1);
                            float humValue = HumiLowerLimit + HumTickInterval * (Index - 1);
                            // Equality here is exact float equality. tempDraw hides the label of a
                            // tick equal to a temperature limit, because that limit line prints
                            // its own value. The grid line is skipped when the tick equals a
                            // temperature limit, or, with humidity alarms present, when the
                            // humidity tick equals a humidity limit.
                            bool tempDraw = !TempUpperLimit.Contains(tempValue) && !TempLowerLimit.Contains(tempValue);
                            bool humDrawUpper = !TempUpperLimit.Contains(tempValue);
                            bool humDrawLower = !TempLowerLimit.Contains(tempValue);
                            if (HumiAlarmExist)
                            {
                                humDrawUpper = humDrawUpper && HumiUpperLimit != humValue;
                                humDrawLower = humDrawLower && HumiLowerLimit != humValue;
                            }
                            // The first drawn tick fixes the anchor that every later
                            // value-to-pixel mapping on this scale uses.
                            if (Index == 1)
                            {
                                this.YStartNumberTemp = tempValue;
                                this.YStartAxisTemp = YAxisDraw;
                            }
                            if (humDrawUpper && humDrawLower)
                            {
                                // Even-index lines are light and thin, odd-index lines darker.
                                // Labels appear only on odd indices, so every other tick is
                                // labelled: MinY, MinY + 2 intervals, and so on.
                                if (Index % 2 == 0)
                                {
                                    DottedLineAxis = new Pen(Color.FromArgb(255, 178, 178, 178), 0.5F) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 5, 5 } };
                                }
                                else
                                {
                                    DottedLineAxis = new Pen(Color.FromArgb(255, 102, 102, 102), 1) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 5, 5 } };
                                }
                                graphFrame.DrawLine(DottedLineAxis, (int)(GraphWidth * 0.05), YAxisDraw, (int)(GraphWidth * 0.95), YAxisDraw);
                            }
                            if (tempDraw)
                            {
                                if (Index % 2 != 0)
                                {
                                    if (tempValue >= 0)
                                    {
                                        graphFrame.DrawString(tempValue.ToString("0.0"), FrameFont, TextPen.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                    }
                                    else
                                    {
                                        // Negative labels are written as a minus sign followed by
                                        // the absolute value formatted to one decimal.
                                        string tmpStr = "-" + Math.Abs(tempValue).ToString("0.0");
                                        graphFrame.DrawString(tmpStr, FrameFont, TextPen.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                    }
                                }
                            }
                            Index++;
                        }
                        YAxisCountValue = YAxisCountValue + YAxisOneAxisIntervalPixel;
                    }

                    // A second pass over the same rows puts humidity labels on the right side,
                    // right-aligned at 95% of the width + 40. For a single logger, a tick equal to
                    // a humidity limit gets no label, because the limit line prints it. Index
                    // still advances so parity matches the temperature pass.
                    Index = 1; // The index of the current tick 
                    YAxisCountValue = 0;
                    while (YAxisCountValue < GraphValueHeight)
                    {
                        int YAxisDraw = (int)((int)(GraphHeight * 0.9) + 5 - YAxisCountValue);
                        if (YAxisDraw > (int)(GraphHeight * 0.1) - 5 && YAxisDraw < (int)(GraphHeight * 0.9) + 5)
                        {
                            float humValue = HumiLowerLimit + HumTickInterval * (Index - 1);
                            bool HumiUpper = HumiAlarmExist && HumiUpperLimit == humValue;
                            bool HumiLower = HumiAlarmExist && HumiLowerLimit == humValue;
                            if (Index == 1)
                            {
                                this.YStartNumberHumi = humValue;
                                this.YStartAxisHumi = YAxisDraw;
                            }
                            if (singleCurve && (HumiUpper || HumiLower))
                            {
                                Index++;
                            }
                            else
                            {
                                if (Index % 2 != 0)
                                {
                                    if (humValue >= 0)
                                    {
                                        graphFrame.DrawString(humValue.ToString("0.0"), FrameFont, TextPen.Brush, (float)((int)(GraphWidth * 0.95) + 40), YAxisDraw - 8, FrameDescFormat);
                                    }
                                    else
                                    {
                                        string tmpStr = "-" + Math.Abs(humValue).ToString("0.0");
                                        graphFrame.DrawString(tmpStr, FrameFont, TextPen.Brush, (float)((int)(GraphWidth * 0.95) + 40), YAxisDraw - 8, FrameDescFormat);
                                    }
                                }
                                Index++;
                            }
                        }
                        YAxisCountValue += YAxisOneAxisIntervalPixel;
                    }
                }
                else if (this.CurveShowType == 1)
                {
                    // Type 1 builds the temperature scale as in type 0. For a single logger, a
                    // tick equal to a temperature limit skips both its grid line and its label;
                    // Index advances either way.
                    float MinY = yMinVT;
                    float MaxY = yMaxVT;

                    float MinLimit = TempLowerLimit.Count > 0 ? TempLowerLimit.Min() : MinY;
                    float MaxLimit = TempUpperLimit.Count > 0 ? TempUpperLimit.Max() : MaxY;

                    if (MinY > MinLimit)
                    {
                        MinY = MinLimit;
                    }
                    if (MaxY < MaxLimit)
                    {
                        MaxY = MaxLimit;
                    }
                    MaxY = (float)(MinY + Math.Ceiling((MaxY - MinY) / (YAxisGridNumber - 1)) * (YAxisGridNumber - 1));
                    int Index = 1; // The index of the current tick
                    float TempTickInterval = (float)Math.Round((MaxY - MinY) / (YAxisGridNumber - 1), 1); // Calculate the interval

                    int GraphValueHeight = Math.Abs((int)(GraphHeight * 0.1) - 5 - ((int)(GraphHeight * 0.9) + 5));
                    float YAxisOneAxisIntervalPixel = (GraphValueHeight / (float)YAxisGridNumber);
                    YAxisOneTenthTemp = YAxisOneAxisIntervalPixel / (TempTickInterval * 10); // Convert tick interval to pixels

                    //because blow the line,so use this task to limit them
                    float YAxisCountValue = 0;
                    while (YAxisCountValue < GraphValueHeight)
                    {
                        int YAxisDraw = (int)((int)(GraphHeight * 0.9) + 5 - YAxisCountValue);
                        if (YAxisDraw > (int)(GraphHeight * 0.1) - 5 && YAxisDraw < (int)(GraphHeight * 0.9) + 5)
                        {
                            float tempValue = MinY + TempTickInterval * (Index - 1);
                            bool tempDrawUpper = TempUpperLimit.Contains(tempValue);
                            bool tempDrawLower = TempLowerLimit.Contains(tempValue);
                            if (Index == 1)
                            {
                                this.YStartNumberTemp = tempValue;
                                this.YStartAxisTemp = YAxisDraw;
                            }
                            if (singleCurve && (tempDrawUpper || tempDrawLower))
                            {
                                Index++;
                            }
                            else
                            {
                                if (Index % 2 == 0)
                                {
                                    DottedLineAxis = new Pen(Color.FromArgb(255, 178, 178, 178), 0.5F) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 5, 5 } };
                                }
                                else
                                {
                                    DottedLineAxis = new Pen(Color.FromArgb(255, 102, 102, 102), 1) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 5, 5 } };
                                }
                                graphFrame.DrawLine(DottedLineAxis, (int)(GraphWidth * 0.05), YAxisDraw, (int)(GraphWidth * 0.95), YAxisDraw);
                                if (Index % 2 != 0)
                                {
                                    if (tempValue >= 0)
                                    {
                                        graphFrame.DrawString(tempValue.ToString("0.0"), FrameFont, TextPen.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                    }
                                    else
                                    {
                                        string tmpStr = "-" + Math.Abs(tempValue).ToString("0.0");
                                        graphFrame.DrawString(tmpStr, FrameFont, TextPen.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                    }
                                }
                                Index++;
                            }
                        }
                        YAxisCountValue = YAxisCountValue + YAxisOneAxisIntervalPixel;
                    }
                }
                else if (this.CurveShowType == 2)
                {
                    // Type 2 draws a humidity-only scale on the left axis, over the data range
                    // widened to HumiLowerLimit..HumiUpperLimit.
                    float MinY = yMinVH;
                    float MaxY = yMaxVH;

                    if (MinY > this.HumiLowerLimit)
                    {
                        MinY = this.HumiLowerLimit;
                    }
                    if (MaxY < this.HumiUpperLimit)
                    {
                        MaxY = this.HumiUpperLimit;
                    }

                    MaxY = (float)(MinY + Math.Ceiling((MaxY - MinY) / (YAxisGridNumber - 1)) * (YAxisGridNumber - 1));
                    int Index = 1; // The index of the current tick
                    float HumTickInterval = (float)Math.Round((MaxY - MinY) / (YAxisGridNumber - 1), 1); // Calculate the interval

                    int GraphValueHeight = Math.Abs((int)(GraphHeight * 0.1) - 5 - ((int)(GraphHeight * 0.9) + 5));
                    float YAxisOneAxisIntervalPixel = (GraphValueHeight / (float)YAxisGridNumber);
                    YAxisOneTenthHumi = YAxisOneAxisIntervalPixel / (HumTickInterval * 10); // Convert tick interval to pixels

                    float YAxisCountValue = 0;
                    while (YAxisCountValue < GraphValueHeight)
                    {
                        int YAxisDraw = (int)((int)(GraphHeight * 0.9) + 5 - YAxisCountValue);
                        if (YAxisDraw > (int)(GraphHeight * 0.1) - 5 && YAxisDraw < (int)(GraphHeight * 0.9) + 5)
                        {
                            float humValue = MinY + HumTickInterval * (Index - 1);
                            bool HumiUpper = this.HumiAlarmExist && this.HumiUpperLimit == humValue;
                            bool HumiLower = this.HumiAlarmExist && this.HumiLowerLimit == humValue;
                            if (Index == 1)
                            {
                                this.YStartNumberHumi = humValue;
                                this.YStartAxisHumi = YAxisDraw;
                            }
                            if (singleCurve && (HumiUpper || HumiLower))
                            {
                                Index++;
                            }
                            else
                            {
                                if (Index % 2 == 0)
                                {
                                    DottedLineAxis = new Pen(Color.FromArgb(255, 178, 178, 178), 0.5F) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 5, 5 } };
                                }
                                else
                                {
                                    DottedLineAxis = new Pen(Color.FromArgb(255, 102, 102, 102), 1) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 5, 5 } };
                                }
                                graphFrame.DrawLine(DottedLineAxis, (int)(GraphWidth * 0.05), YAxisDraw, (int)(GraphWidth * 0.95), YAxisDraw);
                                if (Index % 2 != 0)
                                {
                                    if (humValue >= 0)
                                    {
                                        graphFrame.DrawString(humValue.ToString("0.0"), FrameFont, TextPen.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                    }
                                    else
                                    {
                                        string tmpStr = "-" + Math.Abs(humValue).ToString("0.0");
                                        graphFrame.DrawString(tmpStr, FrameFont, TextPen.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                    }
                                }
                                Index++;
                            }
                        }
                        YAxisCountValue = YAxisCountValue + YAxisOneAxisIntervalPixel;
                    }

                }
                else if (this.CurveShowType == 3)
                {
                    // Type 3 uses one shared scale, covering the data, the temperature limits and
                    // the humidity limits. Both anchors and both pixel factors are set from it.
                    float MinY = yMinVT;
                    float MaxY = yMaxVT;

                    float MinLimit = TempLowerLimit.Count > 0 ? TempLowerLimit.Min() : MinY;
                    float MaxLimit = TempUpperLimit.Count > 0 ? TempUpperLimit.Max() : MaxY;

                    MinY = Math.Min(yMinVT, Math.Min(MinLimit, HumiLowerLimit));
                    MaxY = Math.Max(yMaxVT, Math.Max(MaxLimit, HumiUpperLimit));

                    MaxY = (float)(MinY + Math.Ceiling((MaxY - MinY) / (YAxisGridNumber - 1)) * (YAxisGridNumber - 1));
                    int Index = 1; // The index of the current tick
                    float TempTickInterval = (float)Math.Round((MaxY - MinY) / (YAxisGridNumber - 1), 1); // Calculate the interval

                    int GraphValueHeight = Math.Abs((int)(GraphHeight * 0.1) - 5 - ((int)(GraphHeight * 0.9) + 5));
                    float YAxisOneAxisIntervalPixel = (GraphValueHeight / (float)YAxisGridNumber);
                    YAxisOneTenthTemp = YAxisOneAxisIntervalPixel / (TempTickInterval * 10); // Convert tick interval to pixels
                    YAxisOneTenthHumi = YAxisOneAxisIntervalPixel / (TempTickInterval * 10); // Convert tick interval to pixels

                    //because blow the line,so use this task to limit them
                    float YAxisCountValue = 0;
                    while (YAxisCountValue < GraphValueHeight)
                    {
                        int YAxisDraw = (int)((int)(GraphHeight * 0.9) + 5 - YAxisCountValue);
                        if (YAxisDraw > (int)(GraphHeight * 0.1) - 5 && YAxisDraw < (int)(GraphHeight * 0.9) + 5)
                        {
                            float tempValue = MinY + TempTickInterval * (Index - 1);
                            bool tempDrawUpper = !TempUpperLimit.Contains(tempValue);
                            bool tempDrawLower = !TempLowerLimit.Contains(tempValue);
                            bool humDrawUpper = HumiUpperLimit != tempValue;
                            bool humDrawLower = HumiLowerLimit != tempValue;
                            if (Index == 1)
                            {
                                this.YStartNumberTemp = tempValue;
                                this.YStartNumberHumi = tempValue;
                                this.YStartAxisTemp = YAxisDraw;
                                this.YStartAxisHumi = YAxisDraw;
                            }
                            // A tick equal to any temperature or humidity limit gets neither grid
                            // line nor label. Index still advances for it.
                            if (tempDrawUpper && tempDrawLower && humDrawUpper && humDrawLower)
                            {
                                if (Index % 2 == 0)
                                {
                                    DottedLineAxis = new Pen(Color.FromArgb(255, 178, 178, 178), 0.5F) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 5, 5 } };
                                }
                                else
                                {
                                    DottedLineAxis = new Pen(Color.FromArgb(255, 102, 102, 102), 1) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 5, 5 } };
                                }
                                graphFrame.DrawLine(DottedLineAxis, (int)(GraphWidth * 0.05), YAxisDraw, (int)(GraphWidth * 0.95), YAxisDraw);
                                if (Index % 2 != 0)
                                {
                                    if (tempValue >= 0)
                                    {
                                        graphFrame.DrawString(tempValue.ToString("0.0"), FrameFont, TextPen.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                    }
                                    else
                                    {
                                        string tmpStr = "-" + Math.Abs(tempValue).ToString("0.0");
                                        graphFrame.DrawString(tmpStr, FrameFont, TextPen.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                    }
                                }
                            }
                            Index++;
                        }
                        YAxisCountValue = YAxisCountValue + YAxisOneAxisIntervalPixel;
                    }

                }



                #endregion

                #region 绘制警戒线

                Pen DottedLine;
                // Limit lines are drawn only for a single logger. TempUpperLimitY and
                // TempLowerLimitY are reset here.
                if (singleCurve)
                {
                    TempUpperLimitY = new List<int>();
                    TempLowerLimitY = new List<int>();
                    if (this.CurveShowType == 0)
                    {
                        //温度上限
                        foreach (float i in TempUpperLimit)
                        {
                            // Each temperature upper limit is mapped through the tick anchor. With
                            // anchor 10 at row 504, 1.361 px per 0.1 and a limit of 30: 504 − 200
                            // × 1.361 ≈ 231. A limit outside the border gets neither line nor
                            // label.
                            DottedLineAxis = new Pen(AlarmUpTemPen.Color, 1.5F) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 4, 3 } };
                            DottedLine = AlarmUpTemPen;
                            int YAxisDraw = (int)(YStartAxisTemp - ((i - YStartNumberTemp) / 0.1f * (YAxisOneTenthTemp)));
                            if (YAxisDraw > (int)(GraphHeight * 0.1) - 5 && YAxisDraw < (int)(GraphHeight * 0.9) + 5)
                            {
                                TempUpperLimitY.Add(YAxisDraw);
                                graphFrame.DrawLine(DottedLineAxis, (int)(GraphWidth * 0.05), YAxisDraw, (int)(GraphWidth * 0.95), YAxisDraw);
                                if (i >= 0)
                                {
                                    graphFrame.DrawString(i.ToString("0.0"), FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                }
                                else
                                {
                                    string tmpStr = "-" + Math.Abs(i).ToString("0.0");
                                    graphFrame.DrawString(tmpStr, FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                }
                            }
                        }

                        //温度下限
                        foreach (float i in TempLowerLimit)
                        {
                            DottedLineAxis = new Pen(AlarmDownTemPen.Color, 1.5F) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 4, 3 } };
                            DottedLine = AlarmDownTemPen;
                            int YAxisDraw = (int)(YStartAxisTemp - ((i - YStartNumberTemp) / 0.1f * (YAxisOneTenthTemp)));
                            if (YAxisDraw > (int)(GraphHeight * 0.1) - 5 && YAxisDraw < (int)(GraphHeight * 0.9) + 5)
                            {
                                TempLowerLimitY.Add(YAxisDraw);
                                graphFrame.DrawLine(DottedLineAxis, (int)(GraphWidth * 0.05), YAxisDraw, (int)(GraphWidth * 0.95), YAxisDraw);
                                if (i >= 0)
                                {
                                    graphFrame.DrawString(i.ToString("0.0"), FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                }
                                else
                                {
                                    string tmpStr = "-" + Math.Abs(i).ToString("0.0");
                                    graphFrame.DrawString(tmpStr, FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                }
                            }
                        }

                        //湿度上下限
                        if (HumiAlarmExist)
                        {
                            // Humidity limits map through the humidity anchor and are labelled on
                            // the right axis. A line is left out when a temperature limit line
                            // already occupies the same pixel row.
                            int YAxisDraw = (int)(YStartAxisHumi - ((HumiUpperLimit - YStartNumberHumi) / 0.1f * (YAxisOneTenthHumi)));
                            if (YAxisDraw > (int)(GraphHeight * 0.1) - 5 && YAxisDraw < (int)(GraphHeight * 0.9) + 5)
                            {
                                DottedLine = AlarmUpHumPen;

                                if (!TempUpperLimitY.Contains(YAxisDraw))
                                {
                                    DottedLineAxis = new Pen(AlarmUpHumPen.Color, 1.5F) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 4, 3 } };
                                    graphFrame.DrawLine(DottedLineAxis, (int)(GraphWidth * 0.05), YAxisDraw, (int)(GraphWidth * 0.95), YAxisDraw);
                                }
                                if (HumiUpperLimit >= 0)
                                {
                                    graphFrame.DrawString(HumiUpperLimit.ToString("0.0"), FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.95) + 40), YAxisDraw - 8, FrameDescFormat);
                                }
                                else
                                {
                                    string tmpStr = "-" + Math.Abs(HumiUpperLimit).ToString("0.0");
                                    graphFrame.DrawString(tmpStr, FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.95) + 40), YAxisDraw - 8, FrameDescFormat);
                                }

                            }
                            YAxisDraw = (int)(YStartAxisHumi - ((HumiLowerLimit - YStartNumberHumi) / 0.1f * (YAxisOneTenthHumi)));
                            if (YAxisDraw > (int)(GraphHeight * 0.1) - 5 && YAxisDraw < (int)(GraphHeight * 0.9) + 5)
                            {
                                DottedLine = AlarmDownHumPen;
                                if (!TempLowerLimitY.Contains(YAxisDraw))
                                {
                                    DottedLineAxis = new Pen(AlarmDownHumPen.Color, 1.5F) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 4, 3 } };
                                    graphFrame.DrawLine(DottedLineAxis, (int)(GraphWidth * 0.05), YAxisDraw, (int)(GraphWidth * 0.95), YAxisDraw);
                                }
                                if (HumiLowerLimit >= 0)
                                {
                                    graphFrame.DrawString(HumiLowerLimit.ToString("0.0"), FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.95) + 40), YAxisDraw - 8, FrameDescFormat);
                                }
                                else
                                {
                                    string tmpStr = "-" + Math.Abs(HumiLowerLimit).ToString("0.0");
                                    graphFrame.DrawString(tmpStr, FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.95) + 40), YAxisDraw - 8, FrameDescFormat);
                                }
                            }
                        }
                    }
                    else if (this.CurveShowType == 1)
                    {
                        //温度上限
                        foreach (float i in TempUpperLimit)
                        {
                            // Type 1 draws the temperature limits as in type 0, without recording
                            // their rows.
                            DottedLineAxis = new Pen(AlarmUpTemPen.Color, 1.5F) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 4, 3 } };
                            DottedLine = AlarmUpTemPen;
                            int YAxisDraw = (int)(YStartAxisTemp - ((i - YStartNumberTemp) / 0.1f * (YAxisOneTenthTemp)));
                            if (YAxisDraw > (int)(GraphHeight * 0.1) - 5 && YAxisDraw < (int)(GraphHeight * 0.9) + 5)
                            {
                                graphFrame.DrawLine(DottedLineAxis, (int)(GraphWidth * 0.05), YAxisDraw, (int)(GraphWidth * 0.95), YAxisDraw);
                                if (i >= 0)
                                {
                                    graphFrame.DrawString(i.ToString("0.0"), FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                }
                                else
                                {
                                    string tmpStr = "-" + Math.Abs(i).ToString("0.0");
                                    graphFrame.DrawString(tmpStr, FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                }
                            }
                        }

                        //温度下限
                        foreach (float i in TempLowerLimit)
                        {
                            DottedLineAxis = new Pen(AlarmDownTemPen.Color, 1.5F) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 4, 3 } };
                            DottedLine = AlarmDownTemPen;
                            int YAxisDraw = (int)(YStartAxisTemp - ((i - YStartNumberTemp) / 0.1f * (YAxisOneTenthTemp)));
                            if (YAxisDraw > (int)(GraphHeight * 0.1) - 5 && YAxisDraw < (int)(GraphHeight * 0.9) + 5)
                            {
                                graphFrame.DrawLine(DottedLineAxis, (int)(GraphWidth * 0.05), YAxisDraw, (int)(GraphWidth * 0.95), YAxisDraw);
                                if (i >= 0)
                                {
                                    graphFrame.DrawString(i.ToString("0.0"), FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                }
                                else
                                {
                                    string tmpStr = "-" + Math.Abs(i).ToString("0.0");
                                    graphFrame.DrawString(tmpStr, FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                }
                            }
                        }
                    }
                    else if (this.CurveShowType == 2)
                    {
                        // Type 2 draws the humidity limits on the left axis through the humidity
                        // anchor, since humidity is the only scale.
                        if (HumiAlarmExist)
                        {
                            int YAxisDraw = (int)(YStartAxisHumi - ((HumiUpperLimit - YStartNumberHumi) / 0.1f * (YAxisOneTenthHumi)));
                            if (YAxisDraw > (int)(GraphHeight * 0.1) - 5 && YAxisDraw < (int)(GraphHeight * 0.9) + 5)
                            {
                                DottedLine = AlarmUpHumPen;
                                DottedLineAxis = new Pen(AlarmUpHumPen.Color, 1.5F) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 4, 3 } };
                                graphFrame.DrawLine(DottedLineAxis, (int)(GraphWidth * 0.05), YAxisDraw, (int)(GraphWidth * 0.95), YAxisDraw);
                                if (HumiUpperLimit >= 0)
                                {
                                    graphFrame.DrawString(HumiUpperLimit.ToString("0.0"), FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                }
                                else
                                {
                                    string tmpStr = "-" + Math.Abs(HumiUpperLimit).ToString("0.0");
                                    graphFrame.DrawString(tmpStr, FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                }

                            }
                            YAxisDraw = (int)(YStartAxisHumi - ((HumiLowerLimit - YStartNumberHumi) / 0.1f * (YAxisOneTenthHumi)));
                            if (YAxisDraw > (int)(GraphHeight * 0.1) - 5 && YAxisDraw < (int)(GraphHeight * 0.9) + 5)
                            {
                                DottedLine = AlarmDownHumPen;
                                DottedLineAxis = new Pen(AlarmDownHumPen.Color, 1.5F) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 4, 3 } }; ;
                                graphFrame.DrawLine(DottedLineAxis, (int)(GraphWidth * 0.05), YAxisDraw, (int)(GraphWidth * 0.95), YAxisDraw);
                                if (HumiLowerLimit >= 0)
                                {
                                    graphFrame.DrawString(HumiLowerLimit.ToString("0.0"), FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                }
                                else
                                {
                                    string tmpStr = "-" + Math.Abs(HumiLowerLimit).ToString("0.0");
                                    graphFrame.DrawString(tmpStr, FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                }
                            }

                        }

                    }
                    else if (this.CurveShowType == 3)
                    {
                        // Temperature and Humidity curve combine 
                        List<float> TLis = TempUpperLimit;
                        // TLis and THis are the TempUpperLimit and TempLowerLimit lists
                        // themselves, so the Adds below also append the humidity limits to those
                        // properties. All values map through the shared temperature anchor.
                        List<float> THis = TempLowerLimit;

                        TLis.Add(HumiUpperLimit);
                        THis.Add(HumiLowerLimit);

                        //温度上限
                        foreach (float i in TLis)
                        {
                            // A value equal to the humidity limit gets the humidity colour for its
                            // label. Upper lines are always dashed in the temperature over-limit
                            // colour.
                            if (i == HumiUpperLimit)
                            {
                                DottedLine = AlarmUpHumPen;
                            }
                            else
                            {
                                DottedLine = AlarmUpTemPen;
                            }
                            DottedLineAxis = new Pen(AlarmUpTemPen.Color, 1.5F) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 4, 3 } };
                            int YAxisDraw = (int)(YStartAxisTemp - ((i - YStartNumberTemp) / 0.1f * (YAxisOneTenthTemp)));
                            if (YAxisDraw > (int)(GraphHeight * 0.1) - 5 && YAxisDraw < (int)(GraphHeight * 0.9) + 5)
                            {
                                graphFrame.DrawLine(DottedLineAxis, (int)(GraphWidth * 0.05), YAxisDraw, (int)(GraphWidth * 0.95), YAxisDraw);
                                if (i >= 0)
                                {
                                    graphFrame.DrawString(i.ToString("0.0"), FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                }
                                else
                                {
                                    string tmpStr = "-" + Math.Abs(i).ToString("0.0");
                                    graphFrame.DrawString(tmpStr, FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                }
                            }
                        }



                        //温度下限
                        foreach (float i in THis)
                        {
                            if (i == HumiLowerLimit)
                            {
                                DottedLine = AlarmDownHumPen;
                            }
                            else
                            {
                                DottedLine = AlarmDownTemPen;
                            }
                            // Lower lines take the same colour as their label, unlike the upper
                            // lines above.
                            DottedLineAxis = new Pen(DottedLine.Color, 1.5F) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 4, 3 } };
                            int YAxisDraw = (int)(YStartAxisTemp - ((i - YStartNumberTemp) / 0.1f * (YAxisOneTenthTemp)));
                            if (YAxisDraw > (int)(GraphHeight * 0.1) - 5 && YAxisDraw < (int)(GraphHeight * 0.9) + 5)
                            {
                                graphFrame.DrawLine(DottedLineAxis, (int)(GraphWidth * 0.05), YAxisDraw, (int)(GraphWidth * 0.95), YAxisDraw);
                                if (i >= 0)
                                {
                                    graphFrame.DrawString(i.ToString("0.0"), FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                }
                                else
                                {
                                    string tmpStr = "-" + Math.Abs(i).ToString("0.0");
                                    graphFrame.DrawString(tmpStr, FrameFont, DottedLine.Brush, (float)((int)(GraphWidth * 0.05) - 12), YAxisDraw - 8, FrameDescFormat);
                                }
                            }
                        }
                    }
                }

                #endregion


                #region X轴绘制

                // Nineteen vertical grid lines at half the label spacing. For width 1000: 900 / 20
                // = 45 px, giving lines at x 95, 140, … 905. Odd i are the darker lines, and they
                // fall every 90 px from x 140.
                int EachBreakX = (int)(GraphWidth * 0.9) / (XAxisLabelNumber * 2);
                for (int i = 0; i < XAxisLabelNumber * 2 - 1; i++)
                {
                    if (i % 2 == 0)
                    {
                        DottedLineAxis = new Pen(Color.FromArgb(255, 178, 178, 178), 0.5F) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 5, 5 } };
                    }
                    else
                    {
                        DottedLineAxis = new Pen(Color.FromArgb(255, 102, 102, 102), 1) { DashStyle = Drawing2D.DashStyle.Dash, DashPattern = new float[] { 5, 5 } };
                    }
                    int axisX = (int)(GraphWidth * 0.05) + (EachBreakX * (i + 1));
                    graphFrame.DrawLine(DottedLineAxis, axisX, (int)(GraphHeight * 0.1) - 5, axisX, (int)(GraphHeight * 0.9) + 5);
                }

                int EachFrameX = (int)(GraphWidth * 0.9) / XAxisLabelNumber;
                int XAxisCount = (int)(GraphWidth * 0.05 - 30) + EachFrameX * XAxisLabelNumber;
                if (XStyle == 0)
                {

                    // Ten time labels, date above time, each XAxisLabelInterval seconds after the
                    // earliest time. The text starts 30 px left of its tick position (x 20, 110, …
                    // for width 1000). These positions match the curves, because DrawCurve's XWith
                    // uses the same 0.9 width / 10 / (label interval / sample interval).
                    for (int i = 0; i < XAxisLabelNumber; i++)
                    {
                        DateTime xAxisValue = xAxisTimeEarliest.AddSeconds(XAxisLabelInterval * i);
                        int XAxisDraw = (int)(GraphWidth * 0.05 - 30) + (EachFrameX * i);
                        graphFrame.DrawString(xAxisValue.ToString(Default.DateType), FrameFont, FramePen.Brush, XAxisDraw,
                            (int)(GraphHeight * 0.91) + 10, new StringFormat(StringFormatFlags.DisplayFormatControl));
                        graphFrame.DrawString(xAxisValue.ToString(Default.TimeType), FrameFont, FramePen.Brush, XAxisDraw,
                           (int)(GraphHeight * 0.94) + 10, new StringFormat(StringFormatFlags.DisplayFormatControl));
                    }
                    graphFrame.DrawString(T._("时间"), tempFont_zi, FramePen.Brush, (float)((int)(GraphWidth * 0.95) + 20), (float)((int)(GraphHeight * 0.91) + 15), FrameDescFormat);
                }
                else if (XStyle == 1)
                {

                    //ID becomes value  
                    int recordNumber = Convert.ToInt32(DataLoggerEntityList[0].RecordDT.Rows[0]["num"]);

                    //横坐标最小点ID
                    int xStart = Convert.ToInt32(xAxisCentreID - XScaleValue * xAxisOnePerCent / 2);
                    //横坐标最大点ID
                    int xStop = Convert.ToInt32(xAxisCentreID + XScaleValue * xAxisOnePerCent / 2);


                    //编号的字
                    graphFrame.DrawString(T._("点数"), FrameFont, FramePen.Brush, (float)((int)(GraphWidth * 0.95) + 40), (float)((int)(GraphHeight * 0.9)), FrameDescFormat);

                    // Before center middle axis the number of points exist total
                    int halfNumberOfPoints = 0;
                    // Counts the points inside the window, and finds the last point index whose ID
                    // is at or before the centre.
                    int CenterBeforePoints = 0;
                    //中 心线前面点数的总个数
                    for (int i = 0; i < CalculatedMaxNumber; i++)
                    {
                        //显示区域内点的总个数
                        if ((xAxisIDMin + (i * xAxisIntervalMin) >= xStart) && (xAxisIDMin + (i * xAxisIntervalMin) <= xStop))
                            halfNumberOfPoints++;

                        if ((xAxisIDMin + (i * xAxisIntervalMin)) <= xAxisCentreID)
                            CenterBeforePoints = i;
                    }
                    // Match to the display number range
                    int axisLables10 = 0;
                    // Aims for about ten labels: the step is the visible point count / 10, and at
                    // least 1.
                    if (halfNumberOfPoints > 10)
                    {
                        //轴刻度分为10份
                        axisLables10 = halfNumberOfPoints / 10;
                    }
                    else
                    {
                        axisLables10 = 1;
                    }
                    //这一点的坐标
                    int drawPoint = 0;
                    // Starting at CenterBeforePoints modulo the step puts one label exactly on the
                    // last point at or before the centre. A label is kept only at least 60 px
                    // right of the last kept one, and not on the border. With 500 rows at width
                    // 1000, ID 0 maps to x 50, so it is skipped but still sets the 60 px
                    // reference.
                    for (int i = CenterBeforePoints % axisLables10; i < CalculatedMaxNumber; i = i + axisLables10)
                    {
                        //坐标偏调比
                        int coordinate = (int)(((this.XWidthDivision / 2f) + ((xAxisIDMin + (i * xAxisIntervalMin)) - xAxisCentreID) / xAxisOnePerCent) * GraphWidth / this.XWidthDivision);
                        //显示区域内点的总个数
                        if ((coordinate >= Math.Truncate(GraphWidth * 0.05)) && (coordinate <= (int)(GraphWidth * 0.95)))
                        {
                            //两点之间的位置须保证大于60
                            if ((coordinate - drawPoint > 60) | drawPoint == 0)
                            {
                                //Graph each tick add 1
                                drawPoint = coordinate;
                                //point limit the length to normal area
                                if (coordinate > (GraphWidth * 0.05) && coordinate < Math.Truncate(GraphWidth * 0.95))
                                {
                                    //显示区域左右两边不画轴竖线
                                    graphFrame.DrawLine(Pens.Black, coordinate, (int)(GraphHeight * 0.9) + 5, coordinate, (int)(GraphHeight * 0.905) + 5);

                                    // The label text is shifted left by an amount that grows with
                                    // the ID's digit count, so it sits roughly under its tick.
                                    int XAxisDraw = xAxisValue(Convert.ToInt32(xAxisIDMin + (i * xAxisIntervalMin)), coordinate);
                                    graphFrame.DrawString(Convert.ToInt32(recordNumber + xAxisIDMin + (i * xAxisIntervalMin)).ToString(), FrameFont, FramePen.Brush, XAxisDraw,
                                        (int)(GraphHeight * 0.91) + 2, new StringFormat(StringFormatFlags.DisplayFormatControl));
                                }
                            }
                        }
                    }

                }
                #endregion
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 绘制曲线图的曲线
        /// </summary>
        /// <param name="recordPar">传感器设置参数</param>
        /// <param name="p_normalT">正常温度时使用的笔</param>
        /// <param name="p_normalH">正常湿度时使用的笔</param>
        /// <param name="p_alarmTUp">温度高于上限时使用的笔</param>
        /// <param name="p_alarmTDown">温度低于下限时使用的笔</param>
        /// <param name="p_alarmHUp">湿度高于上限时使用的笔</param>
        /// <param name="p_alarmHDown">湿度低于下限时使用的笔</param>
        /// <param name="p_wrong">超出显示范围的数值使用的笔</param>
        /// <param name="xStyle">X轴的类型，时间或编号</param>
        public void DrawCurve(Parameters recordPar, Pen p_normalT, Pen p_normalH, Pen p_alarmTUp, Pen p_alarmTDown, Pen p_alarmHUp, Pen p_alarmHDown, Pen p_wrong, int xStyle)
        {
            #region 定义读取记录仪数据库的时间区域和坐标轴位置的初始参数

            //Declare local variables of type Point for start and stop points of connecting line
            Point curvePointT1 = new Point();
            Point curvePointT2 = new Point();
            Point curvePointH1 = new Point();
            Point curvePointH2 = new Point();

            Point startPointT = new Point();
            Point startPointH = new Point();

            // The mark counter starts from marks already counted as unavailable, so visible labels
            // continue that numbering.
            markNumber = recordPar.MarkRecord.Count - recordPar.MarkCountAvailable;
            //取出数据表
            DataTable DT = recordPar.RecordDT;

            //These variables make temperature error start and end points to create a visual break in the lines
            Point errorStartPointT = new Point(0, 0);
            Point errorFinishPointT = new Point(0, 0);
            Point errorStartPointH = new Point(0, 0);
            Point errorFinishPointH = new Point(0, 0);

            // Count the error samples in the current run for each column. A non-zero count means a
            // run is open and will be drawn when it ends.
            int errorCounterT = 0;
            int errorCounterH = 0;

            #endregion
            // The first point of each column is computed once. If the first row is invalid or
            // paused, the counter starts at 1 and the run begins at that first point.
            try
            {
                if (this.CurveShowType == 0)
                {
                    startPointT = firstLogerValueToPoint(UpRangeTem, DownRangeTem, DT, "Value1", yAxisCentralT, yAxisPracticalScaleT);
                    if (Convert.ToSingle(DT.Rows[0]["Value1"]) >= UpRangeTem | Convert.ToSingle(DT.Rows[0]["Value1"]) <= DownRangeTem | (bool)DT.Rows[0]["Pause"])
                    {
                        errorStartPointT = startPointT;
                        errorCounterT++;
                    }

                    startPointH = firstLogerValueToPoint(UpRangeHum, DownRangeHum, DT, "Value2", yAxisCentralH, yAxisPracticalScaleH);
                    if (Convert.ToSingle(DT.Rows[0]["Value2"]) >= UpRangeHum | Convert.ToSingle(DT.Rows[0]["Value2"]) <= DownRangeHum | (bool)DT.Rows[0]["Pause"])
                    {
                        errorStartPointH = startPointH;
                        errorCounterH++;
                    }
                }
                else if (this.CurveShowType == 1)
                {
                    startPointT = firstLogerValueToPoint(UpRangeTem, DownRangeTem, DT, "Value1", yAxisCentralT, yAxisPracticalScaleT);
                    if (Convert.ToSingle(DT.Rows[0]["Value1"]) >= UpRangeTem | Convert.ToSingle(DT.Rows[0]["Value1"]) <= DownRangeTem | (bool)DT.Rows[0]["Pause"])
                    {
                        errorStartPointT = startPointT;
                        errorCounterT++;
                    }
                }
                else if (this.CurveShowType == 2)
                {
                    if (recordPar.Sensor2AlarmAviable)
                    {
                        startPointH = firstLogerValueToPoint(UpRangeHum, DownRangeHum, DT, "Value2", yAxisCentralH, yAxisPracticalScaleH);
                        if (Convert.ToSingle(DT.Rows[0]["Value2"]) >= UpRangeHum | Convert.ToSingle(DT.Rows[0]["Value2"]) <= DownRangeHum | (bool)DT.Rows[0]["Pause"])
                        {
                            errorStartPointH = startPointH;
                            errorCounterH++;
                        }
                    }
                }
                else if (this.CurveShowType == 3)
                {
                    startPointT = firstLogerValueToPoint(UpRangeTem, DownRangeTem, DT, "Value1", yAxisCentralT, yAxisPracticalScaleT);
                    // This branch compares strictly, so a first Value1 exactly on a range bound is
                    // not counted as an error here.
                    if (Convert.ToSingle(DT.Rows[0]["Value1"]) > UpRangeTem | Convert.ToSingle(DT.Rows[0]["Value1"]) < DownRangeTem | (bool)DT.Rows[0]["Pause"])
                    {
                        errorStartPointT = startPointT;
                        errorCounterT++;
                    }
                    // In type 3, Value2 is placed on the temperature scale (temperature centre and
                    // scale) but checked against the humidity range.
                    startPointH = firstLogerValueToPoint(UpRangeHum, DownRangeHum, DT, "Value2", yAxisCentralT, yAxisPracticalScaleT);
                    if (Convert.ToSingle(DT.Rows[0]["Value2"]) >= UpRangeHum | Convert.ToSingle(DT.Rows[0]["Value2"]) <= DownRangeHum | (bool)DT.Rows[0]["Pause"])
                    {
                        errorStartPointH = startPointH;
                        errorCounterH++;
                    }
                }
            }
            catch (Exception ex)
            {
                // If the first row cannot be read, both curves start at the plot's bottom-left (5%
                // width, 90% height).
                startPointT.X = (int)(bmpCurve.Width * 0.05);
                startPointT.Y = (int)(0.9 * bmpCurve.Height);
                startPointH.X = startPointT.X;
                startPointH.Y = startPointT.Y;
            }

            //////////////绘制曲线开始的点
            FirstPoint = new Point();
            curvePointT1 = startPointT;
            curvePointH1 = startPointH;
            // Pixels per sample on the time axis, the same expression as oneSize in
            // firstLogerValueToPoint. For width 1000 with labels 7 intervals apart: 900 / 10 = 90
            // (integer division), then 90 / 7 ≈ 12.86 px. Row i goes to FirstPointX + i × XWith,
            // so rows are taken as evenly spaced from the first row, whatever their Time values.
            float XWith = (int)(GraphWidth * 0.9) / XAxisLabelNumber / (XAxisLabelInterval / xAxisIntervalMin);

            // Starts at row 1, and each pass joins the previous point to this row's point, so a
            // one-row table draws nothing.
            for (int i = 1; i <= DT.Rows.Count - 1; i++)
            {
                if (xStyle == 0)
                {
                    curvePointT2.X = (int)(FirstPointX + (XWith * i));
                }
                else
                {
                    // ID axis: each row is positioned by its Id column through the same
                    // centre-relative mapping as the axis labels.
                    curvePointT2.X = (int)(((this.XWidthDivision / 2f) + ((int)DT.Rows[i]["Id"] - xAxisCentreID) / xAxisOnePerCent) * bmpCurve.Width / this.XWidthDivision);
                }

                curvePointH2.X = curvePointT2.X;
                try
                {
                    // curvePointT1 is the previous row's point. loggerValueToPointY returns its Y
                    // for invalid or paused rows, so the curve runs flat through them.
                    curvePointT2.Y = loggerValueToPointY(UpRangeTem, DownRangeTem, DT, i, "Value1", curvePointT1, yAxisCentralT, yAxisPracticalScaleT);
                    if (this.CurveShowType == 0)
                    {
                        // A DBNull humidity value keeps the humidity Y from the previous row.
                        if (DT.Rows[i]["Value2"].GetType() != typeof(System.DBNull))
                        {
                            curvePointH2.Y = loggerValueToPointY(UpRangeHum, DownRangeHum, DT, i, "Value2", curvePointH1, yAxisCentralH, yAxisPracticalScaleH);
                        }
                    }
                    else if (this.CurveShowType == 1)
                    {
                        // Type 1 has no humidity curve; the humidity point just mirrors the
                        // temperature point.
                        curvePointH2.Y = curvePointT2.Y;
                    }
                    else if (this.CurveShowType == 2)
                    {
                        if (DT.Rows[i]["Value2"].GetType() != typeof(System.DBNull))
                        {
                            curvePointH2.Y = loggerValueToPointY(UpRangeHum, DownRangeHum, DT, i, "Value2", curvePointH1, yAxisCentralH, yAxisPracticalScaleH);
                        }

                    }
                    else if (this.CurveShowType == 3)
                    {
                        if (DT.Rows[i]["Value2"].GetType() != typeof(System.DBNull))
                        {
                            // Here the previous point passed is the temperature one, so an invalid
                            // Value2 takes the previous temperature Y.
                            curvePointH2.Y = loggerValueToPointY(UpRangeTem, DownRangeTem, DT, i, "Value2", curvePointT1, yAxisCentralT, yAxisPracticalScaleT);
                        }
                    }
                    else
                    {
                        curvePointH2.Y = curvePointT2.Y;
                    }

                    curvePointT1 = curvePointT2;
                    curvePointH1 = curvePointH2;
                    if (i == 0)
                    {
                        FirstPoint = startPointT;
                    }
                    if (this.CurveShowType == 0 || this.CurveShowType == 3)
                    {
                        // Each column is drawn with index 0 of its logger's limit arrays and its
                        // own error-run state. The state is passed by ref so it carries over to
                        // the next row.
                        drawPointToPoint(recordPar, i, "Value1", UpRangeTem, DownRangeTem, recordPar.UpperLimitTempValue[0], recordPar.LowerLimitTempValue[0],
                            ref startPointT, ref curvePointT2, ref errorStartPointT, ref errorFinishPointT, ref errorCounterT, p_normalT, p_alarmTUp, p_alarmTDown, p_wrong);
                        drawPointToPoint(recordPar, i, "Value2", UpRangeHum, DownRangeHum, recordPar.UpperLimitHumiValue[0], recordPar.LowerLimitHumiValue[0],
                            ref startPointH, ref curvePointH2, ref errorStartPointH, ref errorFinishPointH, ref errorCounterH, p_normalH, p_alarmHUp, p_alarmHDown, p_wrong);

                    }
                    else if (this.CurveShowType == 1)
                    {
                        drawPointToPoint(recordPar, i, "Value1", UpRangeTem, DownRangeTem, recordPar.UpperLimitTempValue[0], recordPar.LowerLimitTempValue[0],
                             ref startPointT, ref curvePointT2, ref errorStartPointT, ref errorFinishPointT, ref errorCounterT, p_normalT, p_alarmTUp, p_alarmTDown, p_wrong);
                    }
                    else if (this.CurveShowType == 2)
                    {
                        if (recordPar.Sensor2AlarmAviable)
                        {
                            drawPointToPoint(recordPar, i, "Value2", UpRangeHum, DownRangeHum, recordPar.UpperLimitHumiValue[0], recordPar.LowerLimitHumiValue[0],
                             ref startPointH, ref curvePointH2, ref errorStartPointH, ref errorFinishPointH, ref errorCounterH, p_normalH, p_alarmHUp, p_alarmHDown, p_wrong);
                        }

                    }

                    // Marks are drawn only for a single logger. A DBNull mark becomes an empty
                    // string and is skipped.
                    if (DataLoggerEntityList.Count == 1)
                    {
                        if (MarkDisable || Export)
                        {
                            if (!string.IsNullOrEmpty(DT.Rows[i]["Mark"].ToString()))
                            {
                                if ((bool)DT.Rows[i]["Mark"])
                                {
                                    //if the mark shows in the area of expectation
                                    DateTime checkedLatestTime = recordPar.LastRecordTimeValue;
                                    // If Time cannot be parsed, TryParse sets DateTime.MinValue,
                                    // which always passes the check below.
                                    DateTime.TryParse(DT.Rows[i]["Time"].ToString(), out checkedLatestTime);
                                    if (checkedLatestTime <= recordPar.LastRecordTimeValue)
                                    {
                                        markNumber += 1;
                                        if (curvePointT2.X <= GraphWidth * 0.95 & curvePointT2.X >= GraphWidth * 0.05)
                                        {
                                            // The mark label goes along the top at 0.09 × width ×
                                            // markNumber (90, 180, … for width 1000),
                                            // right-to-left. A connector runs from near the label
                                            // to the top of the plot at the mark's X. The vertical
                                            // line goes on the curve bitmap, so compositing clips
                                            // it to the plot.
                                            graphFrame.DrawString(markNumber.ToString(), new Font("Arial", 10, FontStyle.Bold), MarkDescPen.Brush, (int)(GraphWidth * 0.9 / 10 * markNumber), 15, new StringFormat(StringFormatFlags.DirectionRightToLeft));
                                            graphCurve.DrawLine(MarkPen, curvePointT2.X, (int)(GraphHeight * 0.1) - 5, curvePointT2.X, (int)(GraphHeight * 0.9) + 5);
                                            graphFrame.DrawLine(MarkPen, (int)(GraphWidth * 0.9 / 10 * markNumber) - 5, 30, curvePointT2.X, (int)(GraphHeight * 0.1) - 5);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {

                }
                //Assign end point to start point for next iteration
                startPointT.X = curvePointT2.X;
                // The current points become the next segment's start for both columns, even when
                // this row's drawing threw.
                startPointT.Y = curvePointT2.Y;
                startPointH.X = curvePointH2.X;
                startPointH.Y = curvePointH2.Y;
            }
        }

        /// <summary>
        /// 取第一个点的温度或湿度数值，
        /// </summary>
        /// <param name="limitUp">上限温度或湿度</param>
        /// <param name="limitDown">下限温度或湿度</param>
        /// <param name="DT">记录仪的数据表</param>
        /// <param name="columnsName">要处理的数据表的数据列名,表示温度或湿度</param>
        /// <param name="middle_Y">Y轴中心线的数值</param>
        /// <param name="y_Interval">单位线占用的像素</param>
        private Point firstLogerValueToPoint(float limitUp, float limitDown, DataTable DT, string columnsName, float middle_Y, float y_Interval)
        {
            try
            {
                Point firstPoint = new Point();
                // This reads the XAxisStyle property, not DrawCurve's xStyle argument; the
                // constructor passes the same value to both. FirstPointX is set only on the time
                // axis.
                if (XAxisStyle == 0)
                {
                    DateTime tmpDT = Convert.ToDateTime(DT.Rows[0]["Time"].ToString());
                    // The time-axis X comes from the offset to the earliest time across all
                    // loggers. At 12.86 px per sample, a logger whose first row is 600 s after the
                    // earliest at a 60 s interval starts 10 samples in: x = 50 + 128 = 178 for
                    // width 1000.
                    float oneSize = (int)(GraphWidth * 0.9) / XAxisLabelNumber / (XAxisLabelInterval / xAxisIntervalMin);
                    int countNum = Convert.ToInt32(tmpDT.Subtract(xAxisTimeEarliest).TotalSeconds / xAxisIntervalMin);
                    FirstPointX = (int)((int)(GraphWidth * 0.05) + (oneSize * countNum));
                    firstPoint.X = FirstPointX;
                }
                else
                {
                    firstPoint.X = (int)(((this.XWidthDivision / 2f) + ((int)DT.Rows[0]["Id"] - xAxisCentreID) / xAxisOnePerCent) * bmpCurve.Width / this.XWidthDivision);
                }

                // If the first value is invalid or paused, the loop looks for the first valid row.
                // When there is none, rowNUmber stays 0, the check below fails again, and the
                // point is placed at the centre value.
                if (Convert.ToSingle(DT.Rows[0][columnsName]) >= limitUp | Convert.ToSingle(DT.Rows[0][columnsName]) <= limitDown | (bool)DT.Rows[0]["Pause"])
                {
                    int rowNUmber = 0;
                    float limitValue = 0;
                    //find the record that not exceeds the limit.
                    for (int i = 0; i < DT.Rows.Count; i++)
                    {
                        if (Convert.ToSingle(DT.Rows[i][columnsName]) < limitUp & Convert.ToSingle(DT.Rows[i][columnsName]) > limitDown & !(bool)DT.Rows[i]["Pause"])
                        {
                            rowNUmber = i;
                            break;
                        }
                    }

                    if (Convert.ToSingle(DT.Rows[rowNUmber][columnsName]) >= limitUp | Convert.ToSingle(DT.Rows[rowNUmber][columnsName]) <= limitDown | (bool)DT.Rows[rowNUmber]["Pause"])
                    {
                        limitValue = middle_Y;
                    }
                    else
                    {
                        // The (float) cast unboxes, so the column must hold float values. Any
                        // other type throws, and the method returns an empty Point.
                        limitValue = (float)DT.Rows[rowNUmber][columnsName];
                    }

                    // This path uses the percentage mapping, not the tick anchors: 50% of the
                    // height plus (centre − value) / scale percent. With centre 20, scale 0.25 and
                    // value 25: 50 − 20 = 30%, which is row 180 of 600.
                    firstPoint.Y = (int)((50 + (middle_Y - limitValue) / y_Interval) * bmpCurve.Height / 100d);
                }
                else
                {
                    //centerAxis is the Y axis center
                    //(0-Y)PixelsDownFromMidAxis is the pixels down from middle
                    //The price of one grid
                    if (columnsName == "Value1")
                    {
                        // A valid first value uses the tick-anchor mapping of its own column's
                        // scale, as later points do.
                        firstPoint.Y = (int)(YStartAxisTemp - (((float)DT.Rows[0][columnsName] - YStartNumberTemp) / 0.1f * YAxisOneTenthTemp));
                    }
                    else if (columnsName == "Value2")
                    {
                        firstPoint.Y = (int)(YStartAxisHumi - (((float)DT.Rows[0][columnsName] - YStartNumberHumi) / 0.1f * YAxisOneTenthHumi));
                    }
                }
                return firstPoint;

            }
            catch (Exception ex)
            {
                Point firstPoint = new Point();
                return firstPoint;
            }
        }

        /// <summary>
        /// 取某条曲线线a点对应的纵坐标值
        /// </summary>
        /// <param name="limitUp">上限温度或湿度</param>
        /// <param name="limitDown">下限温度或湿度</param>
        /// <param name="DT">记录仪的数据表</param>
        /// <param name="rowNumber">第几个点的坐标值</param>
        /// <param name="columnsName">要处理的数据表的数据列名</param>
        /// <param name="previousPoint">前一个点的坐标</param>
        /// <param name="middle_Y">Y轴上中心温度湿度的具体数值</param>
        /// <param name="y_Interval">Y轴上单位线占据的像素</param>
        private int loggerValueToPointY(float limitUp, float limitDown, DataTable DT, int rowNumber, string columnsName, Point previousPoint, float middle_Y, float y_Interval)
        {
            // Retain previous point Y Axis position
            int curvePointY = previousPoint.Y;
            try
            {
                // An out-of-range or paused row holds the previous Y, so the line stays level
                // through bad data. Unknown column names also keep the previous Y.
                if (Convert.ToSingle(DT.Rows[rowNumber][columnsName]) >= limitUp | Convert.ToSingle(DT.Rows[rowNumber][columnsName]) <= limitDown | (bool)DT.Rows[rowNumber]["Pause"])
                {
                    curvePointY = previousPoint.Y;
                }
                else
                {
                    //centerAxis is the Y axis center
                    //(0-Y)PixelsDownFromMidAxis is the pixels down from middle
                    //The price of one grid
                    if (columnsName == "Value1")
                    {
                        // Example: with anchor 10 at row 504 and 1.361 px per 0.1, a value of 16
                        // gives 504 − 60 × 1.361 ≈ 422.
                        curvePointY = (int)(YStartAxisTemp - (((float)DT.Rows[rowNumber][columnsName] - YStartNumberTemp) / 0.1f * YAxisOneTenthTemp));
                    }
                    else if (columnsName == "Value2")
                    {
                        curvePointY = (int)(YStartAxisHumi - (((float)DT.Rows[rowNumber][columnsName] - YStartNumberHumi) / 0.1f * YAxisOneTenthHumi));
                    }
                }

                return curvePointY;

            }
            catch (Exception ex)
            {
                return previousPoint.Y;
            }
        }

        /// <summary>
        /// 将每一列的点对点的记录数据连接起来
        /// </summary>
        /// <param name="par">记录仪属性类</param>
        /// <param name="rowNumber">当前行的值</param>
        /// <param name="columnName">当前列的名称 温度 或湿度</param>
        /// <param name="Max">温度显示的最大值</param>
        /// <param name="Min">温度显示的最小值</param>
        /// <param name="upLimit">温度上限报警</param>
        /// <param name="downLimit">湿度下限报警</param>
        /// <param name="Point1">连接的起始点坐标</param>
        /// <param name="Point2">连接的结束点坐标</param>
        /// <param name="errorStart">错误数值开始的坐标点</param>
        /// <param name="errorStop">错误数值结束的坐标点</param>
        /// <param name="erroeCount">错误数值的个数</param>
        /// <param name="penNormal">正常值时的笔</param>
        /// <param name="penUp">数值大于上限时的笔</param>
        /// <param name="penDown">数值低于下限时的笔</param>
        /// <param name="penError">数值超出显示范围的笔</param>
        private void drawPointToPoint(Parameters par, int rowNumber, string columnName, float Max, float Min, float upLimit, float downLimit,
            ref Point Point1, ref Point Point2, ref Point errorStart, ref Point errorStop, ref int erroeCount, Pen penNormal, Pen penUp, Pen penDown, Pen penError)
        {
            // Max and Min are the display range, not the alarm limits; a value at or beyond them,
            // or a paused row, is an error sample. errorStart holds the last valid point and
            // errorStop the latest error point. A whole run is drawn as one dotted segment between
            // them when the next valid sample arrives or the table ends.
            try
            {
                //if Current Temperature is error value
                if ((float)par.RecordDT.Rows[rowNumber][columnName] >= Max | (float)par.RecordDT.Rows[rowNumber][columnName] <= Min | (bool)par.RecordDT.Rows[rowNumber]["Pause"])
                {
                    //To keep the wave of the line intact, we lock the point at the previous value and increment error counter
                    Point2.Y = Point1.Y;
                    // The held error point extends the open run. Nothing is drawn until the run
                    // closes.
                    errorStop = Point2;
                    erroeCount = erroeCount + 1;

                    // If the error was at the end of the data then print the error anyway
                    if (rowNumber == par.RecordDT.Rows.Count - 1)
                    {
                        // A run that reaches the last row is closed here, since no valid sample
                        // will follow.
                        erroeCount = 0;
                        graphCurve.DrawLine(penError, errorStart, errorStop);
                    }
                }
                //The temperature is valid
                else
                {
                    //if previous point was an error, draw the line now
                    if (erroeCount > 0)
                    {
                        // Reset counter variable
                        erroeCount = 0;
                        // The error segment closes here. The normal segment below still joins
                        // Point1, the last error point at the held Y, to this valid point.
                        graphCurve.DrawLine(penError, errorStart, errorStop);

                        // Since the error was the line showing the visual break, reset the start and end points of next error to current point
                        errorStart = Point2;
                        errorStop = Point2;
                    }
                    // Else, no error so set errorstart to current point
                    else
                    {
                        // Valid after valid: errorStart follows the current point, so the next
                        // error run starts from here.
                        errorStart = Point2;
                    }
                    //check if the normal line does get wrong
                    if (par.AlarmModeTempValue == 0)
                    {
                        // When AlarmModeTempValue is 0, every valid segment uses the normal pen.
                        // This same test also decides for humidity segments.
                        graphCurve.DrawLine(penNormal, Point1, Point2);
                    }
                    else
                    {
                        // Colour depends only on the segment's end value: above upLimit uses
                        // penUp, below downLimit uses penDown, and a value equal to a limit is
                        // normal.
                        if ((float)par.RecordDT.Rows[rowNumber][columnName] > upLimit)
                        {
                            // With exactly 100000 rows, the over-limit segment is drawn only if
                            // Point1.X lies between FirstPoint.X and Point2.X, inclusive; the
                            // computed ordinate is not used.
                            if (par.RecordDT.Rows.Count == 100000)
                            {
                                int outOrdinate;
                                bool isDraw = TryGetOrdinateOnVectorByAbscissa(FirstPoint, Point2, Point1.X, out outOrdinate);
                                //Distinguish the time curve or ID curve
                                if (isDraw)
                                {
                                    graphCurve.DrawLine(penUp, Point1, Point2);
                                }
                            }
                            else
                            {
                                graphCurve.DrawLine(penUp, Point1, Point2);
                            }

                        }
                        else if ((float)par.RecordDT.Rows[rowNumber][columnName] < downLimit)
                        {
                            graphCurve.DrawLine(penDown, Point1, Point2);
                        }
                        else
                        {
                            graphCurve.DrawLine(penNormal, Point1, Point2);
                        }
                    }

                }
                // For Value1 only: when the table has an Illumination column and the row's value
                // equals the string "1", a 3x3 red dot marks the segment start. Equals compares
                // against a string, so a numeric 1 does not match.
                if (columnName == "Value1")
                {
                    if (par.RecordDT.Columns.Contains("Illumination"))
                    {
                        if (par.RecordDT.Rows[rowNumber]["Illumination"].Equals("1"))
                        {
                            drawCircular(graphCurve, Point1.X - 1, Point1.Y - 1, Color.Red, 3, 3);
                        }
                    }

                }

            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// 根据坐标画一个红色的圆点,作为光源的标记
        /// </summary>
        /// <param name="axisX">X轴上的坐标</param>
        /// <param name="axisY">Y轴上的坐标</param>
        /// <param name="color">标记圆点的颜色</param>
        /// <param name="width">圆点的宽度</param>
        /// <param name="height">圆点的高度</param>
        private void drawCircular(Graphics graphics, int axisX, int axisY, Color color, int width, int height)
        {
            try
            {
                // Draws an outlined and filled ellipse in one colour. Failures are passed to
                // Message.ShowError instead of being swallowed.
                SolidBrush drawBrush = new SolidBrush(color);
                graphics.DrawEllipse(new Pen(color, 1), axisX, axisY, width, height);
                graphics.FillEllipse(drawBrush, axisX, axisY, width, height);
            }
            catch (Exception ex)
            {
                Message.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// 计算X轴刻度值的显示坐标新值
        /// </summary>
        /// <param name="ID">实际的编号</param>
        /// <param name="oldAxis">原始的坐标</param>
        /// <returns></returns>
        private int xAxisValue(int ID, int oldAxis)
        {
            try
            {
                int newAxis;
                //according to the length of the ID to countermove
                if (ID >= 10000)
                {
                    newAxis = (int)(oldAxis - 17);
                }
                else if (ID >= 1000)
                {
                    newAxis = (int)(oldAxis - 12);
                }
                else if (ID >= 100)
                {
                    newAxis = (int)(oldAxis - 7);
                }
                else if (ID >= 10)
                {
                    newAxis = (int)(oldAxis - 5);
                }
                else
                {
                    newAxis = (int)(oldAxis - 5);
                }
                return newAxis;
            }
            catch (Exception ex)
            {
                return oldAxis;
            }
        }

        /// <summary>
        /// 用来画出曲线图的上下限控制线
        /// </summary>
        /// <param name="loggerPar">传感器设置参数</param>
        /// <param name="alarmUp">温度曲线的上限数值</param>
        /// <param name="alarmDown">湿度曲线的下限数值</param>
        /// <param name="middle_Y">Y轴上中心温度湿度的具体数值</param>
        /// <param name="y_Interval">Y轴上单位线占据的像素</param>
        /// <param name="pen_Up">警戒上限线笔</param>
        /// <param name="pen_Down">警戒下限线笔</param>
        /// <param name="kedu">不明数组，No Use</param>
        private void drawLmitLine(Parameters loggerPar, float[] alarmUp, float[] alarmDown, float middle_Y, float y_Interval, Pen pen_Up, Pen pen_Down, float kedu)
        {
            try
            {
                // Limit lines here use the percentage mapping (centre and scale), not the tick
                // anchors. A limit is drawn only within centre ± 40 × scale, which is the 10%–90%
                // band. Limits marked NotApplicable or equal to ErrorValue are skipped. Upper
                // limits are read over the whole array; lower limits stop at Length − 1.
                int ordinateXAxis = (int)(GraphWidth * 0.05);

                int curveStartY = 0;
                int factWidthLine = (int)(GraphWidth * 0.9);
                int curveEndY = 0;
                int width = 0;
                //Temperature Upper limit Notice Line
                for (int i = 0; i < alarmUp.Length; i++)
                {
                    if (loggerPar.UpperLimitTempDSC[i] == Default.NotApplicable)
                    {
                        continue;
                    }
                    if (alarmUp[i] != ErrorValue)
                    {
                        //Except the too large or too small value
                        if (alarmUp[i] > (middle_Y - 40 * y_Interval) & alarmUp[i] < middle_Y + 40 * y_Interval)
                        {
                            //ratio of the down offset interval *(bimap width/1000)     
                            int ordinateYAxis = (int)((50 + (middle_Y - alarmUp[i]) / y_Interval) * bmpFrame.Height / 100d);
                            graphFrame.DrawLine(pen_Up, (int)(GraphWidth * 0.05), ordinateYAxis, (int)(GraphWidth * 0.95), ordinateYAxis);
                            if (alarmUp[i] >= 0)
                            {
                                graphFrame.DrawString(alarmUp[i].ToString("0.0"), FrameFont, pen_Up.Brush, (int)(GraphWidth * 0.05 - 12), ordinateYAxis - 5, FrameDescFormat);
                            }
                            else
                            {
                                string tmpStr = "-" + Math.Abs(alarmUp[i]).ToString("0.0");
                                graphFrame.DrawString(tmpStr, FrameFont, pen_Up.Brush, (int)(GraphWidth * 0.05 - 12), ordinateYAxis - 5, FrameDescFormat);
                            }
                        }
                        if (i == 0) // Use the first upper limit for the start
                        {
                            if (alarmUp[i] > (middle_Y - 40 * y_Interval) & alarmUp[i] < middle_Y + 40 * y_Interval)
                            {
                                curveStartY = (int)((50 + (middle_Y - alarmUp[i]) / y_Interval) * bmpFrame.Height / 100d);
                            }
                            else if (alarmUp[i] < middle_Y - 40 * y_Interval)
                            {
                                curveStartY = (int)(GraphHeight * 0.9) + 5;
                            }
                            else if (alarmUp[i] > middle_Y + 40 * y_Interval)
                            {
                                curveStartY = (int)(GraphHeight * 0.1) - 5;
                            }
                        }
                    }
                }

                //Temperature Downer Limit Notice Line       
                for (int i = 0; i < alarmDown.Length - 1; i++)
                {
                    if (loggerPar.LowerLimitTempDSC[i] == Default.NotApplicable)
                    {
                        continue;
                    }
                    if (alarmDown[i] != ErrorValue)
                    {
                        if (alarmDown[i] > (middle_Y - 40 * y_Interval) & alarmDown[i] < middle_Y + 40 * y_Interval)
                        {
                            int ordinateYAxis = (int)((50 + (middle_Y - alarmDown[i]) / y_Interval) * bmpFrame.Height / 100d);
                            graphFrame.DrawLine(pen_Down, (int)(GraphWidth * 0.05), ordinateYAxis, (int)(GraphWidth * 0.95), ordinateYAxis);

                            if (alarmDown[i] >= 0)
                            {
                                graphFrame.DrawString(alarmDown[i].ToString("0.0"), FrameFont, pen_Down.Brush, (int)(GraphWidth * 0.05 - 12), ordinateYAxis - 5, FrameDescFormat);
                            }
                            else
                            {
                                string tmpStr = "-" + Math.Abs(alarmDown[i]).ToString("0.0");
                                graphFrame.DrawString(tmpStr, FrameFont, pen_Down.Brush, (int)(GraphWidth * 0.05 - 12), ordinateYAxis - 5, FrameDescFormat);
                            }

                        }
                        // Use the first Temperature lower limit of all the machines for the end
                        if (i == 0)
                        {
                            if (alarmDown[i] > (middle_Y - 40 * y_Interval) & alarmDown[i] < middle_Y + 40 * y_Interval)
                            {
                                curveEndY = (int)((50 + (middle_Y - alarmDown[i]) / y_Interval) * bmpFrame.Height / 100d) - curveStartY;
                            }
                            else if (alarmDown[i] < middle_Y - 40 * y_Interval)
                            {
                                curveEndY = (int)(GraphHeight * 0.9) + 5 - curveStartY;
                            }
                            else if (alarmDown[i] > middle_Y + 40 * y_Interval)
                            {
                                curveEndY = (int)(GraphHeight * 0.1) - 5 - curveStartY;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 将打印出来的图形曲线窗体中随之显示相应的笔的颜色
        /// </summary>
        /// <param name="curveColor">曲线图上曲线的笔的颜色</param>
        /// <param name="curStr">记录仪的序列号</param>
        /// <param name="lbTxt">图形上对曲线的说明文字控件</param>
        private void dispalyCurveColor(Color curveColor, string curStr, LableAndText lbTxt)
        {
            // Updates the legend control in place. DrawGraph calls this just before drawing that
            // logger's curve.
            lbTxt.CurveColour = curveColor;
            lbTxt.CurveText = curStr;
            lbTxt.Visible = true;
        }

        /// <summary>
        /// 根据横坐标计算出纵坐标
        /// </summary>
        /// <param name="start">要计算的坐标点</param>
        /// <param name="end">曲线的相应端点</param>
        /// <param name="abscissa">已知横坐标</param>
        /// <param name="ordinate">返回计算的纵坐标</param>
        /// <returns>是否计算正确</returns>
        private bool TryGetOrdinateOnVectorByAbscissa(Point start, Point end, int abscissa, out int ordinate)
        {
            ordinate = 0;
            // Returns true only when abscissa lies between start.X and end.X, inclusive, in either
            // direction; equal X values fail both tests. The ratio uses integer division, so it is
            // 0 before end.X and 1 at end.X. For start (0,100), end (10,200) and abscissa 5: 5 /
            // 10 = 0, so the ordinate is 100.
            if ((start.X < end.X && abscissa >= start.X && abscissa <= end.X)
                || (start.X > end.X && abscissa <= start.X && abscissa >= end.X))
            {
                int x1x2Length = (abscissa - start.X) / (end.X - start.X);
                int y1y2Length = end.Y - start.Y;
                int curveHeight = y1y2Length * x1x2Length + start.Y;
                ordinate = curveHeight;

                return true;
            }
            return false;
        }
        #endregion
    }
}

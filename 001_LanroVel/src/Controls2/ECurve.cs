/*
 * Draws temperature and humidity curves for one or more data loggers, each given as a Parameters
 * object holding a RecordDT table of readings. GetGraph is the entry point. It resets pens and
 * colours through init, clears the Temp folder of .bin files, and keeps only the loggers marked
 * visible. For RC4Pro loggers it rebuilds the record table so that each pause row becomes a run of
 * filler rows. It then shows or hides the sensor and limit-line options, computes axis parameters
 * and renders into bmpFrame, which becomes picGraph's image. SaveBtmp later writes that image,
 * together with a snapshot of the legend panel, to a file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Linq;
using MarkControl;
using Belsavia.UI.WinForm.Controls;
using LanroVel.Models;

namespace LanroVel.Controls2
{
	public partial class ECurve : UserControl
    {
        #region 控件
        /// <summary>
        /// The constructors call InitializeComponent before using any of these control fields, so
        /// none of them may be touched earlier.
        /// </summary>
        private PictureBox pic_XCompress;
        private Panel plButtom;
        private Panel pnlGraph;
        private PictureBox picGraph;
        private Panel pnl_CurveColour;
        private PictureBox pic_XStretch;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timRefresh;
        private TableLayoutPanel tlpMaster;
        private Panel plTop;
        private Label label2;
        private CheckBox chkMark;
        private PictureBox picExportJpg;
        private Label label1;
        private PictureBox pic_Restore;
        private PictureBox pic_Diminish;
        private PictureBox pic_Largen;
        private FlowLayoutPanel flpnlItems;
        private FlowLayoutPanel flpnlSensorType;
        private ERadioButtonEx rdbtTime;
        private ERadioButtonEx rdbtID;
        private ERadioButtonEx rdbtTemp;
        private ERadioButtonEx rdbtHumi;
        private ERadioButtonEx rdbtTAndH;
        private ToolTip toolTip1;
        private CheckBox chkShowLimitLines;
        private ToolStripTextBox tsProbeMode;
        private ToolStripMenuItem tsTemp;
        private ToolStripMenuItem tsHumi;
        private ToolStripMenuItem tsTAndH;
        private ToolStripSeparator tslShowLimitLines;
        private ToolStripMenuItem tsShowLimitLines;
        private ContextMenuStrip cmsItems;
        private PictureBox picThreshold;
        private ToolStripMenuItem tsDisplayLine;
        private FlowLayoutPanel flpCurve;
        private Panel flpLegend;
        private TableLayoutPanel tlpRightButtons;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 事件
        public event Action<Parameters> ThresholdChanged;
        public event Action<int> ECurveShowTypeChanged;
        #endregion

        #region 属性

        /// <summary>产品第一个测量点坐标</summary>
        public Point FirstPoint { get; set; }

        /// <summary>探头模式</summary>
        public string ProbeMode { get; set; }
        public float MaxTem { get; set; }
        public float MinTem { get; set; }
        public float AverageTem { get; set; }
        public float MaxHum { get; set; }
        public float MinHum { get; set; }
        public float AverageHum { get; set; }

        public int Int_dataCount { get; set; }

        public DateTime Dt_beginTime { get; set; }
        public DateTime Dt_endTime { get; set; }

        public int ContinuousWork { get; set; }
        public int ProbeModeHum { get; set; }

        /// <summary>
        /// x轴的显示样子：具体值还是编号
        /// </summary>
        public int XAxisStyle { get; set; }


        /// <summary>
        /// USB_C模式
        /// </summary>
        private bool lineDisplay = false;

        /// <summary>
        /// 显示方式: 0温湿度, 1或3温度, 其余湿度
        /// </summary>
        private int curveShowType = 0;
        /// <summary>
        /// SetShowType writes this auto-property, not the curveShowType field above, and GetGraph
        /// passes this property to getCruveParamete.
        /// </summary>
        private int CurveShowType { get; set; }
        /// <summary>
        /// Stores the display mode and checks the matching radio button and menu item. 0 selects
        /// the combined temperature-and-humidity view, 1 or 3 selects temperature, and every other
        /// value, negatives included, selects humidity.
        /// </summary>
        public void SetShowType(int value)
        {
            CurveShowType = value;
            if (value == 0) // 0温湿度(反显)
            {
                this.rdbtTAndH.Checked = true;
                tsTAndH.Checked = true;
            }
            else if (value == 1 || value == 3)//1温度1温度&湿度2为湿度（其中1--2*JAI-1*RS,2--2*JAI-1*RS）
            {
                this.rdbtTemp.Checked = true;
                tsTemp.Checked = true;
            }
            else
            {
                this.rdbtHumi.Checked = true;
                tsHumi.Checked = true;
            }
        }
        /// <summary>
        /// bool  传入的数据是否超过正负10度
        /// 新版预估算
        /// </summary>
        private bool overstep = false;
        #region  画笔设置
        /// <summary>普通温度曲线画笔</summary>
        public Pen NormalTemPen { get; set; }

        /// <summary>普通湿度曲线画笔</summary>
        public Pen NormalHumPen { get; set; }

        /// <summary>温度上限报警画笔</summary>
        public Pen AlarmUpTemPen { get; set; }

        /// <summary>温度下限报警画笔</summary>
        public Pen AlarmDownTemPen { get; set; }

        /// <summary>湿度上限报警画笔</summary>
        public Pen AlarmUpHumPen { get; set; }

        /// <summary>湿度下限报警画笔</summary>
        public Pen AlarmDownHumPen { get; set; }

        /// <summary>故障点曲线显示的画笔</summary>
        public Pen ErrorPen { get; set; }

        /// <summary>标记点画笔</summary>
        public Pen MarkPen { get; set; }

        /// <summary>标记点的数字字体</summary>
        public Font MarkNumberFont { get; set; }

        /// <summary>标记点描述的画笔</summary>
        public Pen MarkDescPen { get; set; }

        /// <summary>是否显示标记点</summary>
        public bool MarkDisable { get; set; }

        /// <summary>暂停曲线显示的画笔</summary>
        public Pen PausePen { get; set; }

        /// <summary>记录时间:字体的画笔</summary>
        public Pen FrameDescPen { get; set; }

        public Pen NormalNoteTemPen { get; set; }
        public Pen NormalNoteHumPen { get; set; }
        public Pen AlarmUpNoteTemPen { get; set; }
        public Pen AlarmDownNoteTemPen { get; set; }
        public Pen AlarmUpNoteHumPen { get; set; }
        public Pen AlarmDownNoteHumPen { get; set; }
        public Pen ErrorNotePen { get; set; }
        public Pen MarkDescTem { get; set; }
        public Pen MarkDescHum { get; set; }

        /// <summary>记录时间:字体</summary>
        public Font FrameFont { get; set; }

        /// <summary>主边框的画笔</summary>
        public Pen FramePen { get; set; }

        /// <summary>边框上的文字</summary>
        public StringFormat FrameDescFormat { get; set; }

        /// <summary>背景颜色</summary>
        public Color BackGroundColor { get; set; }

        /// <summary>格子线</summary>
        public Pen DottedLineYAxis { get; set; }

        /// <summary>格子线</summary>
        private Pen DottedLineAxis { get; set; }

        /// <summary>节点线</summary>
        public Pen BreakLine { get; set; }

        /// <summary>日期显示格式</summary>
        public string DateFormat { get; set; }

        /// <summary>时间格式</summary>
        public string TimeFormat { get; set; }

        /// <summary>实时数据的记录</summary>
        public Record ImmediateRecord { get; set; }

        /// <summary>是否导出图片 曲线图中是否需要实时显示-----NO
        /// 是否是导出图片 ---true 不需要“显示到当前位置”标识</summary>
        public bool Export { get; set; }

        /// <summary>Y轴刻度的细分段数</summary>
        public int YAxisSeparateNumbre { get; set; }

        /// <summary>曲线的画笔</summary>
        public List<Pen> CurvePenList { get; set; }

        /// <summary>各设备曲线是否显示（为 null 时全部显示）</summary>
        public List<bool> CurveDisplayState { get; set; }
        #endregion

        /// <summary>温度上限限定画笔</summary>
        public Pen AlarmLineUPPen { get; set; }

        /// <summary>温度下限限定画笔</summary>
        public Pen AlarmLineDownPen { get; set; }

        /// <summary>上限特定值</summary>
        public float UpRangeTem { get; set; }

        /// <summary>下限特定值</summary>
        public float DownRangeTem { get; set; }
        /// <summary>上限特定值</summary>
        public float UpRangeHum { get; set; }

        /// <summary>下限特定值</summary>
        public float DownRangeHum { get; set; }

        /// <summary>显示故障的值</summary>
        public float ErrorValue { get; set; }

        /// <summary>故障的值:优盘特殊情况</summary>
        public float USBTempVAL { get; set; }

        /// <summary>
        /// init sets this from LanroVel.Consts.Default.LowValueSoftware, next to ErrorValue and
        /// USBTempVAL, each time GetGraph runs.
        /// </summary>
        public float LowDataVAL { get; set; }

        /// <summary>曲线的温度单位</summary>
        public string TemUnit { get; set; }

        /// <summary>报表重新加载了语言，现对图片底部Lengends文字进行更改</summary>
        public bool IsRedrawLegends { get; set; }
        #endregion

        /// <summary>背景的宽度</summary>
        private int GraphWidth { get; set; }

        /// <summary>背景高度</summary>
        private int GraphHeight { get; set; }

        /// <summary>当前鼠标横坐标是否在曲线区域内</summary>
        private bool IsInGraphs
        {
            get
            {
                // Both bounds are truncated to whole pixels and are inclusive. For a picGraph 800
                // pixels wide, cur_x counts as inside for 40 through 760.
                return cur_x <= (int)(picGraph.Width * 0.95) && cur_x >= (int)(picGraph.Width * 0.05);
            }
        }

        #region 温度的量
        /// <summary>温度Y坐标值最小值</summary>
        private float YAxisMinValueTemp { get; set; }
        /// <summary>温度Y坐标值最大值</summary>
        private float YAxisMaxValueTemp { get; set; }
        /// <summary>第一个数据点的y坐标值</summary>
        private float YFirstPointTemp { get; set; }
        //详细Temp_y_Scale
        /// <summary>细致到0.1的Y坐标的数值</summary>
        private float YAxisOneTenthTemp { get; set; }

        #endregion

        #region 湿度的量
        /// <summary>湿度的Y坐标的最小值</summary>
        private float YAxisMinValueHumi { get; set; }

        /// <summary>湿度的Y坐标的最大值</summary>
        private float YAxisMaxValueHumi { get; set; }

        /// <summary>第1个点的Y坐标</summary>
        private float YFirstPointHumi { get; set; }

        //详细Hum_y_Scale
        /// <summary>细致到0.1的Y坐标的数值</summary>
        private float YAxisOneTenthHumi { get; set; }
        #endregion

        #region 报警的限值
        /// <summary>温度的上限</summary>
        private List<float> TempUpperLimit { get; set; }

        /// <summary>温度的下限</summary>
        private List<float> TempLowerLimit { get; set; }

        /// <summary>湿度的上限</summary>
        private List<float> HumiUpperLimit { get; set; }

        /// <summary>湿度的下限</summary>
        private List<float> HumiLowerLimit { get; set; }
        #endregion

        /// <summary>曲线的Y轴个数</summary>
        private const int YAxisGridNumber = 12;

        /// <summary>
        /// cur_x is the horizontal position that IsInGraphs compares against picGraph.Width.
        /// </summary>
        private int cur_x;
        private int immediateX;
        private int immediateY;
        private string drawImmediatelyValue;
        private DataTable newDT;
        private Point picZoomLeft;
        private Point picZoomRight;
        private Point picZoomLocation;
        private Point markControlStart;
        private MarkControl.markControl markControl;

        private string immediateValue = string.Empty;
        private string immediateTime = string.Empty;
        private string immediateNum = string.Empty;
        /// <summary>
        /// GetGraph replaces this with the first visible logger's record table, after any pause
        /// rows have been expanded.
        /// </summary>
        private DataTable initialDataTable = new DataTable();
        /// <summary>
        /// Both constructors set this to true once the radio buttons have been checked.
        /// </summary>
        private bool initFinish = false;
        private bool isMark = false;
        private int markCount = 0;
        public Panel pnl_MarkFrom = new Panel();
        private int direction = 0;
        private Rectangle MouseRect = Rectangle.Empty;
        private List<MarkControl.markControl.mrakControlCFG> markCollection = new List<MarkControl.markControl.mrakControlCFG>();
        private bool SecondCureYAxisLeftOrRight = false;
        private float XScaleValue = 0f;
        private float XWidthDivision = 0f;
        private float statisticalAverageT = 0f;
        private float yAxisPracticalScaleT = 0f;
        private float yAxisPracticalScaleH = 0f;
        private DateTime statisticalMaxTimeT = LanroVel.Consts.Default.ZeroDateTime1;
        private DateTime statisticalMinTimeT = LanroVel.Consts.Default.ZeroDateTime1;
        private string statisticalMaxSerialT = string.Empty;
        private string statisticalMinSerialT = string.Empty;
        private List<Control> MarkRecordList = new List<Control>();
        private int markNumber = 0;
        private bool IsExportPdf = false;
        private int legedLocationX = 0;

        /// <summary>XY轴坐标值最小值(除以0.01s)？</summary>
        private DateTime xAxisTimeEarliest;

        /// <summary>XY轴坐标值最大值(除以0.01s)？</summary>
        private DateTime xAxisTimeLatest;

        /// <summary>X轴的最小值--最小时间间隔（分钟）</summary>
        private int xAxisIntervalMin;

        /// <summary>数据集合--每一个点的数据详细情况？？？？这里的数据集合可能包括多个机型（两个机型一起显示的话）</summary>
        public List<Parameters> DataLoggerEntityList;

        /// <summary>X轴中间的刻度值</summary>
        private int CalculatedMaxNumber;

        /// <summary>落在X轴上的中点的时间</summary>
        private DateTime xAxisCentreTime;

        /// <summary>X轴一个刻度占多少像素</summary>
        private float xAxisOnePerCent;

        /// <summary>X轴上面占的时间占了(1---5%),时间的最小值</summary>
        private int xAxisIDMin;

        /// <summary>X轴上面占的时间时间站了（95---99%）占的时间，最大值</summary>
        private int xAxisIDMax;

        /// <summary>X轴的中点坐标值</summary>
        private int xAxisCentreID;

        #region 初始定义的边界值，不变。用于偏移矫正
        /// <summary>最初算得的温度最高值</summary>
        private float yMaxVT;

        /// <summary>最初算得的湿度最高值</summary>
        private float yMaxVH;

        /// <summary>最初算得的温度最低值</summary>
        private float yMinVT;

        /// <summary>最初算得的湿度最低值</summary>
        private float yMinVH;

        /// <summary>最初算得的温度的Y轴的中点</summary>
        private float yAxisCentralT;

        /// <summary>最初算得湿度的Y轴的中点</summary>
        private float yAxisCentralH;

        /// <summary>原本的X轴的中点对应的时间</summary>
        private DateTime xAxisOriginalCentralTime;

        /// <summary>原本的X轴的中点对应的时间——ID</summary>
        private int xAxisOriginalCentralID;

        /// <summary>Y轴的原本的中点值——？单位未知</summary>
        private float yAxisOriginalCentral;

        /// <summary>X轴一格原本刻度占的像素值？</summary>
        private float xAxisOriginalInterval;

        /// <summary>Y轴一个格原本占的度数值？</summary>
        private float yAxisOriginalInterval;

        /// <summary>拖动时,鼠标是否按下</summary>
        private bool MouseIsDown = false;
        /// <summary>是否需要图像放大，能放大或缩小都能拉动</summary>
        private bool curveZoomEnable = false;
        /// <summary>图像是否已经放大或缩小</summary>
        private bool curveHasbeenZoom = false;
        /// <summary>鼠标按下的位置</summary>
        private Point e_mouse_down = new Point(0, 0);
        /// <summary>绘制曲线用的图片</summary>
        private Bitmap bmpCurve = null;
        /// <summary>绘制边框用的图片</summary>
        private Bitmap bmpFrame = null;
        /// <summary>绘制曲线用的画布</summary>
        public Graphics graphCurve = null;
        /// <summary>绘制边框用的画布</summary>
        public Graphics graphFrame = null;

        /// <summary>图片是否能够拖动</summary>
        private bool Pic_NoMoving = true;

        /// <summary>区域开始和结束的ID</summary>
        private int selectedStartID = -1;
        private int selectedStopID = -1;
        private int selectedRecordTotal = 0;//区域合计记录数

        /// <summary>绘制坐标系用的画布</summary>
        private Graphics graph_pic;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数，导出图片时使用
        /// </summary>
        public ECurve()
        {
            // InitializeComponent must run first, because the lines below set Checked on controls
            // it creates.
            InitializeComponent();
            this.rdbtTime.Checked = true;
            this.rdbtTemp.Checked = true;
            tsTemp.Checked = true;
            this.initFinish = true;
            // These humidity bounds only last until GetGraph calls init, which overwrites them
            // from ErrorValueSoftware.
            this.UpRangeHum = 100;
            this.DownRangeHum = 0;
            loadLang();
            // Only this constructor resets the static LanroVel.Consts.Public CurveShowType and
            // XAxisStyle values, which other code can read; the PDF constructor leaves them
            // unchanged.
            LanroVel.Consts.Public.CurveShowType = -1;
            LanroVel.Consts.Public.XAxisStyle = 0;

            this.Disposed += new EventHandler(Curve_Disposed);
        }

        /// <summary>
        /// 构造函数，打印pdf报告时使用
        /// </summary>
        public ECurve(bool isExportPdf,int xAxisStyle)
        {
            InitializeComponent();
            this.rdbtTime.Checked = true;
            this.rdbtTemp.Checked = true;
            tsTemp.Checked = true;
            this.initFinish = true;
            this.UpRangeHum = 100;
            this.DownRangeHum = 0;
            // IsExportPdf also makes init choose a white background and changes the vertical
            // offset used in CombineImagesWithLegend.
            this.IsExportPdf = isExportPdf;
            // The xAxisStyle argument is used only on the PDF path, which also raises the legend
            // panel to 60 pixels. When isExportPdf is false the argument is ignored and XAxisStyle
            // stays at its default of 0.
            if (isExportPdf)
            {
                this.XAxisStyle = xAxisStyle;

                this.flpLegend.Height = 60;
            }
            loadLang();

            this.Disposed += new EventHandler(Curve_Disposed);
        }

        #endregion

        /// <summary>
        /// Takes the loggers to plot, prepares working copies of their data and the option
        /// controls, then computes axis values and draws. The order matters: init, filtering and
        /// pause expansion come before getCruveParamete, and drawing comes last.
        /// </summary>
        public void GetGraph(List<Parameters> srcUSBDataList)
        {
            try
            {
            // An empty list returns before init, so the pens and image from any earlier call stay
            // as they were.
            if (srcUSBDataList.Count == 0) return;

            // init builds new pens, fonts and range values on every call, replacing anything the
            // caller set beforehand.
            init();

            // Every .bin file in the Temp folder under BasePath is removed before any RC4Pro item
            // is cloned below.
            DeleteCloneFiles();
            List<Parameters> dltemp = new List<Parameters>();
            // The filter runs only when there is one flag per logger. For example, three loggers
            // with flags true, false, true keep the first and the third. A null list, or one whose
            // count differs, shows every logger.
            if (CurveDisplayState != null && CurveDisplayState.Count == srcUSBDataList.Count)
                srcUSBDataList = srcUSBDataList.Where((p, i) => CurveDisplayState[i]).ToList();
            // RC4Pro items are added as Clone() results and all others by reference. Only the
            // RC4Pro entries have their RecordDT replaced in the next loop.
            foreach (var item in srcUSBDataList)
            {
                if (item.IsRC4Pro())
                {
                    dltemp.Add(item.Clone() as Parameters);
                }
                else
                {
                    dltemp.Add(item);
                }
            }

            // Rebuilds each RC4Pro table row by row. A row with Pause true uses Value1 as a repeat
            // count: it becomes that many rows spaced IntervalValue seconds apart. For example, a
            // pause at 10:00:00 with Value1 3 and a 60-second interval gives rows at 10:00:00,
            // 10:01:00 and 10:02:00. If Value1 is 0 or negative, the row produces nothing.
            for (int z = 0; z < dltemp.Count; z++)
            {
                if (dltemp[z].IsRC4Pro())
                {
                        // ItemArray is copied by position below, so this table must have the same
                        // columns, in the same order, as RecordDT.
                        DataTable dt = LanroVel.Consts.Public.CreateTable();
                        for (int i = 0; i < dltemp[z].RecordDT.Rows.Count; i++)
                        {
                            DataRow DR;
                            var DataRow = dltemp[z].RecordDT.Rows[i];
                            bool _pause = Convert.ToBoolean(DataRow["Pause"]);
                            if (_pause)
                            {
                                DateTime _time = Convert.ToDateTime(DataRow["Time"]);
                                int count = Convert.ToInt32(DataRow["Value1"]);
                                for (int j = 0; j < count; j++)
                                {
                                    DR = dt.NewRow();
                                    // The first row of a pause run copies the original row. Later
                                    // rows are fillers with zero values and Pause set to 1.
                                    if (j == 0)
                                    {
                                        DR.ItemArray = dltemp[z].RecordDT.Rows[i].ItemArray;
                                        // Id and num are overwritten after the copy so that
                                        // numbering runs on from 1 across the expanded rows. The
                                        // row count is read before Add, so the third row added
                                        // gets 3.
                                        DR["Id"] = dt.Rows.Count + 1;
                                        DR["num"] = dt.Rows.Count + 1;
                                    }
                                    else
                                    {
                                        DR["Id"] = dt.Rows.Count + 1;
                                        DR["num"] = dt.Rows.Count + 1;
                                        DR["Time"] = _time;
                                        DR["Value1"] = 0;
                                        DR["Value2"] = 0;
                                        DR["Mark"] = 0;
                                        DR["Pause"] = 1;
                                        DR["Stop"] = 0;
                                        DR["Illumination"] = 0;
                                        DR["Vibration"] = 0;
                                    }
                                    // The time moves forward after every row, the first included.
                                    // It uses IntervalValue directly, not the shadow interval
                                    // chosen by getCruveIntervalValue.
                                    _time = _time.AddSeconds(dltemp[z].IntervalValue);
                                    dt.Rows.Add(DR);
                                }
                            }
                            else
                            {
                                DR = dt.NewRow();
                                DR.ItemArray = dltemp[z].RecordDT.Rows[i].ItemArray;
                                DR["Id"] = dt.Rows.Count + 1;
                                DR["num"] = dt.Rows.Count + 1;
                                dt.Rows.Add(DR);
                            }
                        }
                        dltemp[z].RecordDT = dt;
                        dt.Dispose();
                        dt = null;
                }
            }

            // If CurveDisplayState hides every logger, dltemp is empty and this index throws,
            // which ends the method through the catch below.
            initialDataTable = dltemp[0].RecordDT;
            this.DataLoggerEntityList = dltemp;

            // For a single logger, limit lines are disabled when the temperature alarm mode is 0
            // or no records were read. The sensor selector is hidden when there is no second
            // sensor or when SensorNumberValue is 3.
            if (DataLoggerEntityList.Count == 1)
            {
                if (DataLoggerEntityList[0].AlarmModeTempValue == 0 || DataLoggerEntityList[0].RecordsNumberRead == 0) //不启动
                {
                    chkShowLimitLines.Enabled = false;
                }
                if (!DataLoggerEntityList[0].Sensor2AlarmAviable)
                {
                    this.label1.Visible = false;
                    this.rdbtTemp.Visible = false;
                    this.rdbtHumi.Visible = false;
                    this.rdbtTAndH.Visible = false;
                }
                else
                {
                    if (DataLoggerEntityList[0].SensorNumberValue == 3)
                    {
                        this.label1.Visible = false;
                        this.rdbtTemp.Visible = false;
                        this.rdbtHumi.Visible = false;
                        this.rdbtTAndH.Visible = false;
                    }
                    else
                    {
                        this.label1.Visible = true;
                        this.rdbtTemp.Visible = true;
                        this.rdbtHumi.Visible = true;
                        this.rdbtTAndH.Visible = true;
                    }
                }
            }
            else
            {
                // With several loggers, limit lines and the threshold button are turned off and
                // the X axis switches to ID. The combined view is never offered, and the
                // temperature and humidity choices appear only if at least one logger has a second
                // sensor.
                chkShowLimitLines.Enabled = false;
                picThreshold.Visible = false;
                this.rdbtID.Checked = true;
                bool _isExistHumi = false;
                for (int i = 0; i < DataLoggerEntityList.Count; i++)
                {
                    if (DataLoggerEntityList[i].Sensor2AlarmAviable)
                    {
                        _isExistHumi = true;
                    }
                }
                if (_isExistHumi)
                {
                    this.rdbtTemp.Visible = true;
                    this.rdbtHumi.Visible = true;
                    this.rdbtTAndH.Visible = false; ;
                }
                else
                {
                    this.rdbtTemp.Visible = false;
                    this.rdbtHumi.Visible = false;
                    this.rdbtTAndH.Visible = false;
                }
            }
            SetButtomControls();
            // 根据选择的文件设置菜单上的可选状态
            SetMenuStripStatus(dltemp);

            // Axis parameters are computed from the same XAxisStyle and the current CurveShowType
            // before drawGraph renders with that style.
            getCruveParamete(this.XAxisStyle, CurveShowType);

            drawGraph(this.XAxisStyle);
            // graph_pic is created only after drawing. bmpFrame, the image SaveBtmp checks for, is
            // then shown as picGraph's image.
            graph_pic = this.picGraph.CreateGraphics();
            this.picGraph.Image = bmpFrame;
            dltemp = null;
		}
            catch (Exception ee)
            {
                ;
            }
        }

        /// <summary>
        /// 删除临时落地数据
        /// </summary>
        private void DeleteCloneFiles()
        {
            // A missing folder makes GetFiles throw, and a file that cannot be deleted stops the
            // loop. Either way the exception is dropped, and the files not yet reached stay on
            // disk.
            try
            {
                string _folder = System.IO.Path.Combine(LanroVel.Consts.Public.BasePath, "Temp");
                string pattern = "*.bin";
                var files = System.IO.Directory.GetFiles(_folder, pattern);
                foreach (var item in files)
                {
                    System.IO.File.Delete(item);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the current image, with the legend below it, to picFilePath, or to
        /// LanroVel.Report.Define.GraphFileName when the path is null or empty. Returns true only
        /// when bmpFrame exists and combining succeeds.
        /// </summary>
        public bool SaveBtmp(string picFilePath = "")
        {
            try
            {
                if (string.IsNullOrEmpty(picFilePath))
                {
                    picFilePath = LanroVel.Report.Define.GraphFileName;
                }
                // The old file is deleted before bmpFrame is checked. When no image has been
                // drawn, the method returns false and the previous file is already gone.
                if (System.IO.File.Exists(picFilePath))
                    System.IO.File.Delete(picFilePath);

                if (bmpFrame != null)
                {
                    // 给图片添加下半部分图例
                    CombineImagesWithLegend(picFilePath);
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                // Errors from deletion or from CombineImagesWithLegend, which rethrows, end up
                // here as a false result.
                return false;
            }
        }

        /// <summary>
        /// 合并下半部分图例与上半部分曲线
        /// </summary>
        /// <param name="toPath"></param>
        private void CombineImagesWithLegend(string toPath)
        {
            // Snapshots picGraph and flpLegend with DrawToBitmap and paints both onto one bitmap
            // the size of picGraph, so anything outside that area is clipped. Each snapshot is
            // drawn at offset y. y starts at 0 and, only when IsExportPdf is set, drops by 40
            // after each control.
            try
            {
                // The legend panel takes the curve background colour before its snapshot, so the
                // two parts match.
                this.flpLegend.BackColor = this.BackGroundColor;
                //新建一个与曲线图同样大小的Bitmap
                Bitmap _bitMap = new Bitmap(picGraph.Width, picGraph.Height);
                Graphics _graph = Graphics.FromImage(_bitMap);
                _graph.Clear(SystemColors.AppWorkspace);
                List<Control> ctrList = new List<Control>() { picGraph, flpLegend };
                int y = 0;
                //把两幅图像画进去  
                foreach (var item in ctrList)
                {
                    Bitmap tempBmp = new Bitmap(item.Width, item.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);  
                    item.DrawToBitmap(tempBmp, new Rectangle(0, 0, item.Width, item.Height));
                    _graph.DrawImage(tempBmp, new Point(0, y));
                    if (IsExportPdf)
                    {
                        y -= 40;
                    }
                }
                _graph.Dispose();

                //用新的Bitmap保存这幅合成的照片  
                _bitMap.Save(toPath);
                _bitMap.Dispose();
            }
            catch (Exception)
            {
                // The exception is passed on unchanged, so SaveBtmp can report failure.
                throw;
            }
        }

        /// <summary>
        /// Resets every drawing resource to defaults. Each call creates new Pen and Font objects
        /// rather than reusing the earlier ones.
        /// </summary>
        private void init()
        {
            try
            {
                //曲线的颜色
                CurvePenList = new List<Pen>();
                // Thirty curve pens, all 1.4 pixels wide, in a fixed colour order.
                CurvePenList.Add(new Pen(Color.Black, 1.4f));
                CurvePenList.Add(new Pen(Color.Green, 1.4f));
                CurvePenList.Add(new Pen(Color.YellowGreen, 1.4f));
                CurvePenList.Add(new Pen(Color.Purple, 1.4f));
                CurvePenList.Add(new Pen(Color.Brown, 1.4f));
                CurvePenList.Add(new Pen(Color.LightSalmon, 1.4f));
                CurvePenList.Add(new Pen(Color.BlueViolet, 1.4f));
                CurvePenList.Add(new Pen(Color.Olive, 1.4f));
                CurvePenList.Add(new Pen(Color.SteelBlue, 1.4f));
                CurvePenList.Add(new Pen(Color.Khaki, 1.4f));
                CurvePenList.Add(new Pen(Color.DimGray, 1.4f));
                CurvePenList.Add(new Pen(Color.SpringGreen, 1.4f));
                CurvePenList.Add(new Pen(Color.DarkSeaGreen, 1.4f));
                CurvePenList.Add(new Pen(Color.PeachPuff, 1.4f));
                CurvePenList.Add(new Pen(Color.RosyBrown, 1.4f));
                CurvePenList.Add(new Pen(Color.Salmon, 1.4f));
                CurvePenList.Add(new Pen(Color.DarkSlateBlue, 1.4f));
                CurvePenList.Add(new Pen(Color.OliveDrab, 1.4f));
                CurvePenList.Add(new Pen(Color.LightSteelBlue, 1.4f));
                CurvePenList.Add(new Pen(Color.DarkKhaki, 1.4f));
                CurvePenList.Add(new Pen(Color.Maroon, 1.4f));
                CurvePenList.Add(new Pen(Color.Teal, 1.4f));
                CurvePenList.Add(new Pen(Color.Turquoise, 1.4f));
                CurvePenList.Add(new Pen(Color.Violet, 1.4f));
                CurvePenList.Add(new Pen(Color.Fuchsia, 1.4f));
                CurvePenList.Add(new Pen(Color.PaleVioletRed, 1.4f));
                CurvePenList.Add(new Pen(Color.Thistle, 1.4f));
                CurvePenList.Add(new Pen(Color.LightGreen, 1.4f));
                CurvePenList.Add(new Pen(Color.DarkCyan, 1.4f));
                CurvePenList.Add(new Pen(Color.DarkOrange, 1.4f));

                this.NormalTemPen = new Pen(Color.Black, 1.4f);
                this.NormalHumPen = new Pen(Color.Green, 1.4f);
                this.AlarmUpTemPen = new Pen(Color.Red, 1.4f);
                this.AlarmDownTemPen = new Pen(Color.DodgerBlue, 1.4f);
                this.AlarmUpHumPen = new Pen(Color.DarkRed, 1.4f);
                this.AlarmDownHumPen = new Pen(Color.DarkBlue, 1.4f);
                this.ErrorPen = new Pen(Color.DarkGray, 2.0f);
                this.MarkPen = new Pen(Color.LimeGreen, 1.4f);
                this.PausePen = new Pen(Color.DarkGray, 1.4f);
                this.MarkNumberFont = new Font("Arial", 7.5f, FontStyle.Bold);

                // 边框的属性
                this.FrameFont = new Font("Arial", 8f);
                // Several of these note pens and FrameDescPen are assigned again after the
                // dotted-line setup. The later assignments are the values that remain.
                this.FramePen = new Pen(Color.Black, 5);
                this.FrameDescPen = new Pen(FramePen.Color, 5);
                this.NormalNoteTemPen = new Pen(NormalTemPen.Color, 5);
                this.AlarmUpNoteTemPen = new Pen(AlarmUpTemPen.Color, 5);
                this.AlarmDownNoteTemPen = new Pen(AlarmDownTemPen.Color, 5);
                this.AlarmUpNoteHumPen = new Pen(AlarmUpHumPen.Color, 5);
                this.AlarmDownNoteHumPen = new Pen(AlarmDownHumPen.Color, 5);
                this.AlarmUpNoteTemPen = new Pen(ErrorPen.Color, 5);
                this.BreakLine = new Pen(NormalTemPen.Color, 6);

                // PDF export uses a white background; screen display uses a light grey-blue.
                this.BackGroundColor = IsExportPdf ? Color.White : Color.FromArgb(240, 241, 245);

                this.DottedLineYAxis = new Pen(Color.FromArgb(255,102,102,102), 1);
                DottedLineYAxis.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                // The grid line alternates 5 units drawn with 5 units of gap.
                this.DottedLineYAxis.DashPattern = new Single[] { 5f, 5f };//横线间隔
                this.BreakLine = new Pen(FramePen.Color, 1);

                // 标记的一些属性
                this.MarkDescPen = new Pen(MarkPen.Color, 6);

                // 边框的属性
                this.FrameDescPen = new Pen(FramePen.Color, 5);
                this.NormalNoteTemPen = new Pen(NormalTemPen.Color, 5);
                this.AlarmUpNoteTemPen = new Pen(AlarmUpTemPen.Color, 5);
                this.AlarmDownNoteTemPen = new Pen(AlarmDownTemPen.Color, 5);
                this.AlarmUpNoteHumPen = new Pen(AlarmUpHumPen.Color, 5);
                this.AlarmDownNoteHumPen = new Pen(AlarmDownHumPen.Color, 5);
                this.ErrorNotePen = new Pen(ErrorPen.Color, 5);
                this.ErrorPen = new Pen(Color.DarkGray, 2.0f);

                this.MarkDisable = true;
                this.Export = false;
                // 边框上的文字
                this.FrameDescFormat = new StringFormat();
                this.FrameDescFormat.Alignment = StringAlignment.Far;
                this.MarkDescTem = new Pen(Color.Black, 3);
                this.MarkDescHum = new Pen(Color.Green, 3);

                // 非通用属性，与设备参数相关
                this.YAxisSeparateNumbre = 6;
                // The temperature and humidity ranges use the magnitude of ErrorValueSoftware as
                // the upper bound and the constant itself as the lower bound. This replaces the
                // 100 and 0 humidity values set in the constructors.
                this.UpRangeTem = Math.Abs(LanroVel.Consts.Default.ErrorValueSoftware);
                this.DownRangeTem = LanroVel.Consts.Default.ErrorValueSoftware;
                this.UpRangeHum = Math.Abs(LanroVel.Consts.Default.ErrorValueSoftware);
                this.DownRangeHum = LanroVel.Consts.Default.ErrorValueSoftware;

                // AlarmLineUPPen and AlarmUpTemPen are the same Pen object, as are
                // AlarmLineDownPen and AlarmDownTemPen, so setting DashStyle here also changes the
                // alarm curve pens.
                this.AlarmLineUPPen = AlarmUpTemPen;
                this.AlarmLineUPPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                this.AlarmLineDownPen = AlarmDownTemPen;
                this.AlarmLineDownPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                this.ErrorValue = LanroVel.Consts.Default.ErrorValueSoftware; // 显示故障的边界值
                this.USBTempVAL = LanroVel.Consts.Default.USBValueSoftware;
                this.LowDataVAL = LanroVel.Consts.Default.LowValueSoftware;
                this.TemUnit = "C";
                tsProbeMode.TextBox.Cursor = Cursors.Default;
            }
            catch (Exception Err)
            {
            }
        }
        /// <summary>
        /// 获取曲线的记录间隔，下载了前置影子数据时使用影子数据的间隔
        /// </summary>
        /// <param name="p">当前数据</param>
        /// <returns></returns>
        private int getCruveIntervalValue(Parameters p)
        {
            // The shadow interval replaces the normal one only when FrontShadowAvailable and
            // IsDownloaFrontShadowData are both true. For example, with IntervalValue 60 and
            // ShadowIntervalValue 10, the result is 10 only when both flags are set, and 60
            // otherwise.
            int intervalValue = p.IntervalValue;
            if (p.FrontShadowAvailable)
            {
                if (p.IsDownloaFrontShadowData)
                {
                    intervalValue = p.ShadowIntervalValue;
                }
            }
            return intervalValue;
        }

    }
}

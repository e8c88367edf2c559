/*
 * Shows one or more logged data sets in an embedded form, with tabs for a curve chart, one record
 * table per set, a side-by-side statistics grid, signatures and an import log. The constructor
 * stores the list and data ID, then init works out the overall first and last record time.
 * Base_Load builds the grid's label rows, adds a value column and a record table per set, and
 * draws the curve. The filter button opens a time-range dialog whose callback clones every set
 * into cloneParameters, redraws all views from the clones and raises EFilterResult. Clearing the
 * filter empties that list and redraws from allParameters, and export reads cloneParameters
 * whenever it is non-empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using LanroVel.Consts;
using LanroVel.Controls;
using LanroVel.Forms.FDA.ElectronicSignature;
using LanroVel.Models;
using LanroVel.Utils;
using NLog;
using Message = LanroVel.Utils.Message;

namespace LanroVel.Forms.DataView
{
    public partial class Base : Form
    {

        /// <summary>
        /// 存储所有的参数
        /// </summary>
        private List<Parameters> allParameters = new List<Parameters>();
        
        /// <summary>
        /// 存储克隆的参数列表
        /// </summary>
        private List<Parameters> cloneParameters = new List<Parameters>();

        /// <summary>
        /// 所有数据的起始时间
        /// </summary>
        private DateTime startTime = DateTime.Now;

        /// <summary>
        /// 所有数据的终止时间
        /// </summary>
        private DateTime endTime = Default.ZeroDateTime1;

        /// <summary>
        /// 当前数据的编号ID
        /// </summary>
        private int currParametersID;

        /// <summary>
        /// 列宽度
        /// </summary>
        private const int PARAMTER_COLUMN_WIDTH = 200;

        /// <summary>
        /// Shared database handle used to check whether signing is allowed, to disable signing and
        /// to read stored signatures for currParametersID.
        /// </summary>
        private Db db = Db.GetDb();

        /// <summary>
        /// 数据过滤完成的回调事件
        /// </summary>
        public event Action<List<Parameters>> EFilterResult;

        public Base(List<Parameters> parameters, int currParametersID)
        {
            // InitializeComponent must run first because every later step touches designer-created
            // controls. The parameters list is stored by reference, so this form and the caller
            // share the same list and Parameters objects.
            InitializeComponent();
            // With TopLevel off, this form can be placed inside another container as a child
            // control instead of opening as its own window.
            TopLevel = false;
            this.allParameters = parameters;
            this.currParametersID = currParametersID;

            // The signature and log tabs reload their lists each time they are entered, so
            // signatures added by btnSignData_Click show up on the next visit.
            tpageSignData.Enter += tpageSignData_Enter;
            tabpLog.Enter += tabpLog_Enter;
            // The right-click menu on the log list offers PDF export, and exportLogs writes
            // exactly the rows the list holds at that moment.
            lvLogs.ContextMenuStrip = new ContextMenuStrip();
            lvLogs.ContextMenuStrip.Items.Add(T._("导出 PDF"), null, (s, e) => exportLogs());

            // init runs in the constructor, before Load, so startTime and endTime are already set
            // before the filter dialog can be opened.
            init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void init()
        {
            // The two list pages take the standard control background colour instead of the
            // visual-style background enabled in the designer.
            tabpParameterList.BackColor = Control.DefaultBackColor;
            tabpRecordsList.BackColor = Control.DefaultBackColor;

            // The import-log tab is kept only for a single shared-file set, because refreshLogs
            // reads logs only from such a file. In every other case, clearing Parent takes the
            // page out of the tab strip.
            if (allParameters.Count == 1 && allParameters[0].IsShareFile)
            {
                tabcDataView.TabPages["tabpLog"].Parent = tabcDataView;
                tabcDataView.TabPages["tabpLog"].Text = T._("已导入日志");
            }
            else
            {
                tabcDataView.TabPages["tabpLog"].Parent = null;
            }

            // 计算起始点和终止点
            foreach (Parameters p in allParameters)
            {
                // startTime starts at the current time and only moves earlier, while endTime only
                // moves later, so after the loop they span all sets. For example, sets running
                // 08:00–10:00 and 09:00–12:00 give 08:00 and 12:00.
                try
                {
                    // Row 0 of RecordDT is taken as the first record. A set with no rows throws
                    // here, and the empty catch skips it entirely, leaving both bounds untouched.
                    DateTime tempStart = Convert.ToDateTime(p.RecordDT.Rows[0]["Time"]);
                    if (tempStart < startTime)
                    {
                        startTime = tempStart;
                    }

                    // The last record is located through RecordsNumberRead, not the table's row
                    // count. With a count of 0 the index is -1 and this throws, but by then the
                    // start time from above has already been applied, so only the end is skipped.
                    DateTime tempEnd = Convert.ToDateTime(p.RecordDT.Rows[(p.RecordsNumberRead - 1)]["Time"]);
                    if (tempEnd > endTime)
                    {
                        endTime = tempEnd;
                    }

                }
                catch (Exception) { }
            }

        }

        /// <summary>
        /// 数据曲线显示的窗口的初始化加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Base_Load(object sender, EventArgs e)
        {
            // A 1×24 pixel image list attached as SmallImageList raises the signature list's row
            // height to 24 pixels without showing any visible icon.
            ImageList img = new ImageList();
            img.ImageSize = new System.Drawing.Size(1, 24);
            lvSignInfo.SmallImageList = img;

            // Signing covers exactly one set, so the sign button and signature tab appear only for
            // a single set with the FDA module enabled. Otherwise the tab is removed from the
            // collection.
            if (allParameters.Count == 1 && Public.EnableFDAModule)
            {
                btnSignData.Show();
                btnSignData.Top = btnFilter.Top;//Mono 不按锚点移动隐藏的按钮
            }
            else
            {
                tabcDataView.TabPages.Remove(tpageSignData);
            }

            // loadLang runs after the tab removals, and it renames by key only the three pages
            // that are never removed.
            loadLang();

            this.Cursor = Cursors.WaitCursor;
            // 初始化参数
            initParametersGrid();

            // initParametersGrid must run before this loop, since it creates the label rows and
            // stores their indexes in RowIndex for addParametersToCompare. Columns and record
            // tables follow the order of allParameters.
            foreach (Parameters p in allParameters)
            {
                // 增加参数到参数列表中
                addParametersToCompare(p);
                // 将参数列表增加到记录列表中
                addRecords(p);
            }

            // 底部带滚动条，底部记录内容会遮挡住记录列表的底部内容
            if (flpnlRecords.HorizontalScroll.Visible)
            {
                // WrapContents is off, so the tables sit side by side and the bar appears once
                // their total width exceeds the panel. Each table is shortened by exactly the
                // bar's height.
                foreach (DataGridViewWithCaption d in flpnlRecords.Controls)
                {
                    d.Height -= System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
                }
            }

            // 添加填充列
            dgvParameters.Columns.Add("", "");
            // The blank last column is added after every data column and set to Fill. It absorbs
            // the leftover width while data columns keep their fixed width of 200.
            dgvParameters.Columns[dgvParameters.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // 显示数据曲线
            if (allParameters.Count > 0)
            {
                // With an empty list the chart is not drawn and keeps its designer settings.
                this.displayCurve(allParameters);
            }
            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Db db = Db.GetDb();
            int dbEffectCount = db.SaveData(allParameters[0]);
            if (dbEffectCount > 0)
            {
                Message.ShowInfo(T._("存储数据成功"));
            }
            else
            {
                Message.ShowError(T._("存储数据失败"));
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 导出报告
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // The chart's marks are rendered by drawMarkToJPG before the export dialog is created.
            chartCruve.drawMarkToJPG();
            Misc.ExportFormat exportForm;
            // A non-empty cloneParameters means a filter is in force, so the report covers the
            // filtered range. After the filter is cleared the list is empty, and the full data is
            // exported instead.
            if (cloneParameters.Count > 0)
                exportForm = new Misc.ExportFormat(cloneParameters, currParametersID);
            else
                exportForm = new Misc.ExportFormat(allParameters, currParametersID);
            exportForm.ShowDialog();
        }

        /// <summary>
        /// 初始化参数列表显示
        /// </summary>
        private void initParametersGrid()
        {
            // Rebuilds the grid from scratch, with column 0 holding the labels. It is also called
            // on every filter and clear, which is why rows and columns are cleared first; that
            // removes all earlier value columns and the filler column.
            try
            {
                //参数的详细描述部分
                dgvParameters.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvParameters.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                dgvParameters.Rows.Clear();
                dgvParameters.Columns.Clear();
                dgvParameters.Columns.Add("", "");
                dgvParameters.Columns[0].MinimumWidth = PARAMTER_COLUMN_WIDTH;
                dgvParameters.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Padding is a struct, so it is copied, changed and assigned back. Assigning
                // Padding.Right directly on the property would not compile.
                var pad = dgvParameters.Columns[0].DefaultCellStyle.Padding;
                pad.Right = 5;
                dgvParameters.Columns[0].DefaultCellStyle.Padding = pad;
                // Each row index is stored in RowIndex so values are placed by meaning, not
                // position, and the add order fixes the layout: DeviceModel is 0, SerialNumber 1,
                // and so on. Inserting or moving a label row only needs a change here.
                int rowindex = dgvParameters.Rows.Add();
                RowIndex.DeviceModel = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("设备型号");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.SerialNumber = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("序列号");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.ProbeMode = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("传感器类型");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.StartMode = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("启动模式");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.LogInterval = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("记录间隔");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.StartDelay = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("启动延时");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.MultipleStartStops = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("多重启动");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.TimeZone = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("时区");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.StopMode = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("停止模式");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.StorageMode = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("存储方式");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.AlarmTone = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("声音报警");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.IntervalShortened = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("超限后间隔缩短");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.KeyTone = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("提示音");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.InternalId = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("行程编码");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.Description = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("行程描述");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.Max = rowindex;
                // Statistic and limit labels end with the configured sensor name in brackets:
                // Sensor1Name for the first sensor's rows and Sensor2Name for the second's.
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("最大值") + "(" + Public.Sensor1Name + ")";
                rowindex = dgvParameters.Rows.Add();
                RowIndex.Min = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("最小值") + "(" + Public.Sensor1Name + ")";
                rowindex = dgvParameters.Rows.Add();
                RowIndex.Average = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("平均值") + "(" + Public.Sensor1Name + ")";
                rowindex = dgvParameters.Rows.Add();
                RowIndex.MaxHumi = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("最大值") + "(" + Public.Sensor2Name + ")";
                rowindex = dgvParameters.Rows.Add();
                RowIndex.MinHumi = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("最小值") + "(" + Public.Sensor2Name + ")";
                rowindex = dgvParameters.Rows.Add();
                RowIndex.AverageHumi = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("平均值") + "(" + Public.Sensor2Name + ")";
                rowindex = dgvParameters.Rows.Add();
                RowIndex.Mkt = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("平均动力学温度 (MKT)");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.StartTime = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("首条记录时间");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.StopTime = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("末条记录时间");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.DataSum = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("已记录次数");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.ElapsedTime = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("持续时间");
                rowindex = dgvParameters.Rows.Add();
                RowIndex.H3Over = rowindex;
                // The threshold rows run from the highest upper limit down to the lowest lower
                // limit. The first sensor has three upper and two lower levels, and the second
                // sensor has one of each.
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("高于3:") + "(" + Public.Sensor1Name + ")";
                rowindex = dgvParameters.Rows.Add();
                RowIndex.H2Over = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("高于2:") + "(" + Public.Sensor1Name + ")";
                rowindex = dgvParameters.Rows.Add();
                RowIndex.H1Over = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("高于1:") + "(" + Public.Sensor1Name + ")";
                rowindex = dgvParameters.Rows.Add();
                RowIndex.L1Low = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("低于1:") + "(" + Public.Sensor1Name + ")";
                rowindex = dgvParameters.Rows.Add();
                RowIndex.L2Low = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("低于2:") + "(" + Public.Sensor1Name + ")";
                rowindex = dgvParameters.Rows.Add();
                RowIndex.HumiOver = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("高于1:") + "(" + Public.Sensor2Name + ")";
                rowindex = dgvParameters.Rows.Add();
                RowIndex.HumiLow = rowindex;
                dgvParameters.Rows[rowindex].Cells[0].Value = T._("低于1:") + "(" + Public.Sensor2Name + ")";

                // Freezing row 0 keeps the device model row in view while the other rows scroll.
                dgvParameters.Rows[0].Frozen = true;

                //选中的颜色
                dgvParameters.DefaultCellStyle.SelectionBackColor = dgvParameters.DefaultCellStyle.BackColor;
                // Because the selection colours equal the normal colours, a selected cell in this
                // read-only grid looks unchanged.
                dgvParameters.DefaultCellStyle.SelectionForeColor = dgvParameters.DefaultCellStyle.ForeColor;
            }
            catch (Exception) { }

        }

        /// <summary>
        /// 增加参数到参数列表
        /// </summary>
        /// <param name="p">参数<paramref name="p"/></param>
        private void addParametersToCompare(Parameters p)
        {
            // Adds one column for this set and fills one cell in every RowIndex row. If any
            // property read throws, the empty catch stops there and leaves that column's remaining
            // cells blank.
            try
            {
                int addIndex = dgvParameters.Columns.Add("", p.DataName);
                dgvParameters.Columns[addIndex].Width = PARAMTER_COLUMN_WIDTH;
                dgvParameters.Columns[addIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dgvParameters.Rows[RowIndex.DeviceModel].Cells[addIndex].Value = p.ModelDesc;
                dgvParameters.Rows[RowIndex.SerialNumber].Cells[addIndex].Value = p.SerialNum;
                dgvParameters.Rows[RowIndex.ProbeMode].Cells[addIndex].Value = p.SensorTypeTempDesc;
                dgvParameters.Rows[RowIndex.LogInterval].Cells[addIndex].Value = p.IntervalDesc;
                dgvParameters.Rows[RowIndex.StartDelay].Cells[addIndex].Value = p.DelayTimeDSC;
                // Sets with DeviceProtocolMode 0 for which IsConvertCOMToUSB is false show the
                // start, stop, time-zone and multiple-start settings, with storage and key tone
                // not applicable. All other sets do the reverse, showing storage and key tone only
                // when their availability flags are set.
                if (p.DeviceProtocolMode == 0 && p.IsConvertCOMToUSB() == false)
                {
                    dgvParameters.Rows[RowIndex.StartMode].Cells[addIndex].Value = p.StartModelDesc;
                    dgvParameters.Rows[RowIndex.StopMode].Cells[addIndex].Value = p.StopModeSetDesc;
                    dgvParameters.Rows[RowIndex.StorageMode].Cells[addIndex].Value = Default.NotApplicable;
                    dgvParameters.Rows[RowIndex.TimeZone].Cells[addIndex].Value = p.TimeZoneDesc;
                    dgvParameters.Rows[RowIndex.MultipleStartStops].Cells[addIndex].Value = p.RepeatedlyStartDesc;
                    dgvParameters.Rows[RowIndex.KeyTone].Cells[addIndex].Value = Default.NotApplicable;
                }
                else
                {
                    dgvParameters.Rows[RowIndex.StartMode].Cells[addIndex].Value = Default.NotApplicable;
                    dgvParameters.Rows[RowIndex.StopMode].Cells[addIndex].Value = Default.NotApplicable;
                    dgvParameters.Rows[RowIndex.TimeZone].Cells[addIndex].Value = Default.NotApplicable;
                    dgvParameters.Rows[RowIndex.MultipleStartStops].Cells[addIndex].Value = Default.NotApplicable;
                    if (p.StroageModelAvailable)
                        dgvParameters.Rows[RowIndex.StorageMode].Cells[addIndex].Value = p.StroageModelDesc;
                    else
                        dgvParameters.Rows[RowIndex.StorageMode].Cells[addIndex].Value = Default.NotApplicable;
                    if (p.KeyToneAllowAvailable)
                        dgvParameters.Rows[RowIndex.KeyTone].Cells[addIndex].Value = p.KeyToneAllowDesc;
                    else
                        dgvParameters.Rows[RowIndex.KeyTone].Cells[addIndex].Value = Default.NotApplicable;
                }

                if (p.AlarmToneAllowAvailable)
                    dgvParameters.Rows[RowIndex.AlarmTone].Cells[addIndex].Value = p.AlarmToneAllowDesc;
                else
                    dgvParameters.Rows[RowIndex.AlarmTone].Cells[addIndex].Value = p.AlarmToneAllowDesc;
                // A missing feature gets Default.NotApplicable rather than an empty cell, so on a
                // normal pass every row holds a value in this column.
                if (p.IntervalShortenedAvailable)
                    dgvParameters.Rows[RowIndex.IntervalShortened].Cells[addIndex].Value = p.IntervalShortenedDesc;
                else
                    dgvParameters.Rows[RowIndex.IntervalShortened].Cells[addIndex].Value = Default.NotApplicable;
                dgvParameters.Rows[RowIndex.InternalId].Cells[addIndex].Value = p.TravelNum;
                dgvParameters.Rows[RowIndex.Description].Cells[addIndex].Value = p.TravelDesc;
                // The description row is set to 50 pixels high and wraps its text, so long travel
                // descriptions use several lines. Repeating this for each column gives the same
                // height.
                dgvParameters.Rows[RowIndex.Description].Height = 50;
                dgvParameters.Rows[RowIndex.Description].Cells[addIndex].Style.WrapMode = DataGridViewTriState.True;
                // Each value cell joins the formatted text with a space and the global unit. For
                // instance, "25.0" with Sensor1Unit "°C" shows as "25.0 °C".
                dgvParameters.Rows[RowIndex.Max].Cells[addIndex].Value = p.MaxTemDSC + " " + Public.Sensor1Unit;
                dgvParameters.Rows[RowIndex.Min].Cells[addIndex].Value = p.MinTemDSC + " " + Public.Sensor1Unit;
                dgvParameters.Rows[RowIndex.Average].Cells[addIndex].Value = p.AverageTemDSC + " " + Public.Sensor1Unit;
                // When ModelValue is 53256, the second-sensor rows depend on the probe
                // description: if it equals the translated "内置" (built-in) text, they show not
                // applicable. Other models decide by Sensor2AlarmAviable instead. The test
                // compares T._ output, so both sides go through the same translation.
                if (p.ModelValue == 53256)
                {
                    if (p.SensorTypeTempDesc == T._("内置"))
                    {
                        dgvParameters.Rows[RowIndex.MaxHumi].Cells[addIndex].Value = Default.NotApplicable;
                        dgvParameters.Rows[RowIndex.MinHumi].Cells[addIndex].Value = Default.NotApplicable;
                        dgvParameters.Rows[RowIndex.AverageHumi].Cells[addIndex].Value = Default.NotApplicable;
                    }
                    else
                    {
                        dgvParameters.Rows[RowIndex.MaxHumi].Cells[addIndex].Value = p.MaxHumiDSC + " " + Public.Sensor2Unit;
                        dgvParameters.Rows[RowIndex.MinHumi].Cells[addIndex].Value = p.MinHumiDSC + " " + Public.Sensor2Unit;
                        dgvParameters.Rows[RowIndex.AverageHumi].Cells[addIndex].Value = p.AverageHumiDSC + " " + Public.Sensor2Unit;
                    }
                }
                else
                {
                    if (p.Sensor2AlarmAviable)
                    {
                        dgvParameters.Rows[RowIndex.MaxHumi].Cells[addIndex].Value = p.MaxHumiDSC + " " + Public.Sensor2Unit;
                        dgvParameters.Rows[RowIndex.MinHumi].Cells[addIndex].Value = p.MinHumiDSC + " " + Public.Sensor2Unit;
                        dgvParameters.Rows[RowIndex.AverageHumi].Cells[addIndex].Value = p.AverageHumiDSC + " " + Public.Sensor2Unit;
                    }
                    else
                    {
                        dgvParameters.Rows[RowIndex.MaxHumi].Cells[addIndex].Value = Default.NotApplicable;
                        dgvParameters.Rows[RowIndex.MinHumi].Cells[addIndex].Value = Default.NotApplicable;
                        dgvParameters.Rows[RowIndex.AverageHumi].Cells[addIndex].Value = Default.NotApplicable;
                    }
                }
                dgvParameters.Rows[RowIndex.Mkt].Cells[addIndex].Value = p.MKTDSC + " " + Public.Sensor1Unit;
                dgvParameters.Rows[RowIndex.StartTime].Cells[addIndex].Value = p.FirstRecordTimeDSC;
                dgvParameters.Rows[RowIndex.StopTime].Cells[addIndex].Value = p.LastRecordTIimeDSC;
                dgvParameters.Rows[RowIndex.DataSum].Cells[addIndex].Value = p.RecordsNumberActual.ToString();
                dgvParameters.Rows[RowIndex.ElapsedTime].Cells[addIndex].Value = p.ElapsedTimeDesc;

                // UpperLimitTempDSC is read from index 2 down to 0 to match the H3, H2, H1 row
                // order, and LowerLimitTempDSC indexes 0 and 1 fill L1 and L2. An array shorter
                // than that throws, leaving these cells and the later ones blank.
                dgvParameters.Rows[RowIndex.H3Over].Cells[addIndex].Value = p.UpperLimitTempDSC[2] + " " + Public.Sensor1Unit;
                dgvParameters.Rows[RowIndex.H2Over].Cells[addIndex].Value = p.UpperLimitTempDSC[1] + " " + Public.Sensor1Unit;
                dgvParameters.Rows[RowIndex.H1Over].Cells[addIndex].Value = p.UpperLimitTempDSC[0] + " " + Public.Sensor1Unit;
                dgvParameters.Rows[RowIndex.L1Low].Cells[addIndex].Value = p.LowerLimitTempDSC[0] + " " + Public.Sensor1Unit;
                dgvParameters.Rows[RowIndex.L2Low].Cells[addIndex].Value = p.LowerLimitTempDSC[1] + " " + Public.Sensor1Unit;
                // The same model and probe test used for the statistics decides whether the second
                // sensor's single upper and lower limits are shown.
                if (p.ModelValue == 53256)
                {
                    if (p.SensorTypeTempDesc == T._("内置"))
                    {
                        dgvParameters.Rows[RowIndex.HumiOver].Cells[addIndex].Value = Default.NotApplicable;
                        dgvParameters.Rows[RowIndex.HumiLow].Cells[addIndex].Value = Default.NotApplicable;
                    }
                    else
                    {
                        dgvParameters.Rows[RowIndex.HumiOver].Cells[addIndex].Value = p.UpperLimitHumiDSC[0] + " " + Public.Sensor2Unit;
                        dgvParameters.Rows[RowIndex.HumiLow].Cells[addIndex].Value = p.LowerLimitHumiDSC[0] + " " + Public.Sensor2Unit;
                    }
                }
                else
                {
                    if (p.Sensor2AlarmAviable)
                    {
                        dgvParameters.Rows[RowIndex.HumiOver].Cells[addIndex].Value = p.UpperLimitHumiDSC[0] + " " + Public.Sensor2Unit;
                        dgvParameters.Rows[RowIndex.HumiLow].Cells[addIndex].Value = p.LowerLimitHumiDSC[0] + " " + Public.Sensor2Unit;
                    }
                    else
                    {
                        dgvParameters.Rows[RowIndex.HumiOver].Cells[addIndex].Value = Default.NotApplicable;
                        dgvParameters.Rows[RowIndex.HumiLow].Cells[addIndex].Value = Default.NotApplicable;
                    }
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// 增加记录列表
        /// </summary>
        /// <param name="p">参数<paramref name="p"/></param>
        private void addRecords(Parameters p)
        {
            // Each set gets its own caption grid, 20 pixels shorter than the panel, placed left to
            // right. Filter and clear later reach these grids by walking flpnlRecords.Controls,
            // which holds only these grids.
            DataGridViewWithCaption gv = new DataGridViewWithCaption(p);
            gv.Height = flpnlRecords.Height - 20;
            flpnlRecords.Controls.Add(gv);
        }

        private void Base_VisibleChanged(object sender, EventArgs e)
        {
            
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 数据筛选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            // The dialog opens preset to the overall span computed in init. EFilter is subscribed
            // before ShowDialog, so the dialog can hand the chosen range to filter.
            Misc.Filter f = new Misc.Filter(startTime, endTime);
            f.EFilter += new Action<DateTime, DateTime>(this.filter);
            f.ShowDialog();
        }

        /// <summary>
        /// 过滤数据
        /// </summary>
        /// <param name="startTime">起始时间<paramref name="startTime"/></param>
        /// <param name="endTime">终止时间<paramref name="endTime"/></param>
        private void filter(DateTime startTime, DateTime endTime)
        {
            this.Cursor = Cursors.WaitCursor;
            // Both bounds are formatted to whole seconds and quoted, and the expression keeps rows
            // whose Time lies between them, inclusive at both ends. Any fraction of a second in
            // the bounds is dropped.
            string start = startTime.ToString("yyyy-MM-dd HH:mm:ss");
            string end = endTime.ToString("yyyy-MM-dd HH:mm:ss");
            string filter_str = string.Format("Time >= '{0}' AND Time <= '{1}'", start, end);

            // Clearing first makes each filter replace the previous result rather than add to it.
            // Clones are always cut from allParameters, so a second, narrower filter still starts
            // from the full data.
            cloneParameters.Clear();
            foreach (Parameters p in allParameters)
            {
                // Clone receives the chosen range, and CalculateParameters is run on the result so
                // its statistics are recomputed before the grid reads them.
                Parameters cloneParameter = p.Clone(startTime, endTime) as Parameters;
                cloneParameter.CalculateParameters();
                cloneParameters.Add(cloneParameter);
            }
            // The chart and grid are rebuilt from the clones, while the record tables keep their
            // own data and only apply the row filter string. EFilterResult is raised last, after
            // every view is updated.
            this.displayCurve(cloneParameters);
            foreach (DataGridViewWithCaption d in flpnlRecords.Controls)
            {
                d.SetFilter(filter_str);
            }

            this.refreshParametersList(cloneParameters);
            EFilterResult?.Invoke(cloneParameters);         
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 根据筛选结果刷新参数列表
        /// </summary>
        /// <param name="parameters"></param>
        private void refreshParametersList(List<Parameters> parameters)
        {
            // Because initParametersGrid clears all columns, the grid ends with exactly one value
            // column per set in the given list.
            this.initParametersGrid();
            foreach (Parameters parameter in parameters)
            {
                this.addParametersToCompare(parameter);
            }
        }

        /// <summary>
        /// 取消筛选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearFilter_Click(object sender, EventArgs e)
        {
            // Emptying cloneParameters is what makes export fall back to the full data. The chart
            // and grid are rebuilt from allParameters, and each record table drops its filter;
            // EFilterResult is not raised here.
            this.Cursor = Cursors.WaitCursor;
            cloneParameters.Clear();
            this.displayCurve(allParameters);
            foreach (DataGridViewWithCaption d in flpnlRecords.Controls)
            {
                d.ClearFilter();
            }

            this.refreshParametersList(allParameters);
            this.Cursor = Cursors.Default;
        }

        private void chartCruve_Load(object sender, EventArgs e)
        {

        }

        private void tabcDataView_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 显示数据曲线
        /// </summary>
        /// <param name="displayList">显示列表<paramref name="displayList"/></param>
        private void displayCurve(List<Parameters> displayList)
        {
            // One visibility flag per set, all true, so every curve is drawn. The list is rebuilt
            // on each call, so its length always matches displayList.
            List<bool> curveDisplayState = new List<bool>();
            for (int i = 0; i < displayList.Count; i++)
            {
                curveDisplayState.Add(true);
            }
            // A single set with ModelValue 53256 gets show type 1 for the built-in probe text, 0
            // for external, and SensorNumberValue otherwise. Any other single set uses
            // SensorNumberValue, and an empty list or several sets use 1.
            if (displayList.Count == 1)
            {
                if (displayList[0].ModelValue == 53256)
                {
                    if(displayList[0].SensorTypeTempDesc == T._("内置"))
                    {
                        this.chartCruve.SetShowType(1);
                    }
                    else if (displayList[0].SensorTypeTempDesc == T._("外置"))
                    {
                        this.chartCruve.SetShowType(0);
                    }
                    else
                    {
                        this.chartCruve.SetShowType(displayList[0].SensorNumberValue);
                    }
                }
                else
                {
                    this.chartCruve.SetShowType(displayList[0].SensorNumberValue);
                }  
            }
            else
            {
                this.chartCruve.SetShowType(1);
            }
            // The show type and visibility flags must be in place before GetGraph builds the
            // curves from the list, and SaveBtmp runs after it.
            this.chartCruve.CurveDisplayState = curveDisplayState;
            this.chartCruve.GetGraph(displayList);
            this.chartCruve.SaveBtmp();
        }

        private void dgvParameters_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.Value == null)
            {}
            else if (e.Value.ToString() == Default.NotApplicable)
            {
                e.CellStyle.ForeColor = System.Drawing.Color.Gray;
            }
        }

        /// <summary>
        /// 加载语言
        /// </summary>
        private void loadLang()
        {
            // TabPages lookup by key returns null for a page that has been removed, so only these
            // always-present pages are renamed this way. The sign tab is renamed below through its
            // field.
            tabcDataView.TabPages["tabpParameterList"].Text = T._("统计信息");
            tabcDataView.TabPages["tabpRecordsList"].Text = T._("数据表");
            tabcDataView.TabPages["tabpChart"].Text = T._("曲线图");

            toolTips.SetToolTip(btnExport, T._("导出"));
            toolTips.SetToolTip(btnFilter, T._("数据筛选"));
            toolTips.SetToolTip(btnClearFilter, T._("取消筛选"));

            // Default.EnFont replaces the Arial 9-point font the designer set on the form and the
            // tab control.
            this.Font = Default.EnFont;
            tabcDataView.Font = Default.EnFont;
            tabcDataView.Font = Default.EnFont;
            tabcDataView.Font = Default.EnFont;
            tabcDataView.Font = Default.EnFont;
            tabcDataView.Font = Default.EnFont;

            tpageSignData.Text = T._("签名信息");
            // Columns are addressed by position, so these indexes must follow the designer order:
            // index, user name, full name, note, time. The same holds for the four log columns
            // below.
            lvSignInfo.Columns[0].Text = T._("序号");
            lvSignInfo.Columns[1].Text = T._("用户名");
            lvSignInfo.Columns[2].Text = T._("真实姓名");
            lvSignInfo.Columns[3].Text = T._("签注");
            lvSignInfo.Columns[4].Text = T._("签名时间");

            lvLogs.Columns[0].Text = T._("时间");
            lvLogs.Columns[1].Text = T._("用户");
            lvLogs.Columns[2].Text = T._("操作");
            lvLogs.Columns[3].Text = T._("详情");

            btnSignData.Text = T._("数字签名");
            btnExport.Text = T._("导出数据");
            btnFilter.Text = T._("数据筛选");
            btnClearFilter.Text = T._("取消筛选");
        }

        /// <summary>
        /// 数字签名按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSignData_Click(object sender, EventArgs e)
        {
            string desc;
            // Each precondition returns with a message on failure: the permission, a stopped
            // device, and signing not yet disabled for this ID. Only after all three pass is the
            // user asked to authenticate.
            if (!Public.LoginUser.HasPermission(Permissions.SIGN_DATA.ToString()))
            {
                desc = string.Format(T._("您没有 {0} 权限"), T._("SIGN_DATA"));
                Message.ShowWarning(desc);
                return;
            }

            // The full first set is signed, never a filtered clone, and the button exists only
            // when exactly one set is shown.
            Parameters param = allParameters[0];
            if (!param.DeviceStatusStopped)
            {
                Message.ShowError(T._("设备未停止记录，无法数字签名"));
                return;
            }
            if (!db.CanParametersSign(currParametersID))
            {
                Message.ShowError(T._("该数据的签名被禁用，无法数字签名"));
                return;
            }

            // 验证用户
            Auth verifyUserForm = new Auth();
            // Cancel just returns. Abort asks the database to disable signing for currParametersID
            // and returns whether or not that succeeds. Any other result goes on with the
            // authenticated user.
            DialogResult result = verifyUserForm.ShowDialog();
            if (result == DialogResult.Cancel)
                return;
            else if (result == DialogResult.Abort)
            {
                // 不再弹出数字签名
                if (!db.DisableParametersSign(currParametersID))
                {
                    Message.ShowError(T._("禁用签名出错"));
                }
                return;
            }
            var user = verifyUserForm.AuthUser;

            // 签名
            SignData signDataForm = new SignData(user, param);
            // The signature list is refreshed only after a successful signing, while a log entry
            // naming the user is written for either outcome.
            if (signDataForm.ShowDialog() == DialogResult.OK)
            {
                desc = string.Format(T._("用户 {0} 签名了数据"), user.Username);
                refreshSignInfo();  // 刷新数据
            }
            else
            {
                desc = string.Format(T._("用户 {0} 签名数据失败"), user.Username);
            }
            logger.Info(Actions.SIGN_DATA, desc, currParametersID);
        }

        /// <summary>
        /// 切换到签名面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tpageSignData_Enter(object sender, EventArgs e)
        {
            refreshSignInfo();
        }

        /// <summary>
        /// 刷新签名信息
        /// </summary>
        private void refreshSignInfo()
        {
            try
            {
                // Signatures come from the shared file itself when it is one, otherwise from the
                // database by currParametersID. With an empty allParameters, index 0 throws; the
                // catch absorbs it and the just-cleared list stays empty.
                lvSignInfo.Items.Clear();
                List<SignInfo> signInfos = new List<SignInfo>();
                if (allParameters != null)
                    if (allParameters[0].IsShareFile)
                    {
                        signInfos = allParameters[0].Signs;
                    }
                    else
                    {
                        signInfos = db.GetAllSignInfos(currParametersID);
                    }
                foreach (SignInfo info in signInfos)
                {
                    ListViewItem item = new ListViewItem();
                    // Each row shows Index, user name, full name, note and the time in
                    // Default.DateTimeFormat, in the five column positions.
                    item.Text = info.Index.ToString();
                    item.SubItems.Add(info.Username);
                    item.SubItems.Add(info.Fullname);
                    item.SubItems.Add(info.Meaning);
                    item.SubItems.Add(info.Time.ToString(Default.DateTimeFormat));
                    lvSignInfo.Items.Add(item);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 刷新相关的日志
        /// </summary>
        private void refreshLogs()
        {
            try
            {
                // Only a shared file carries logs, so for any other set the list stays empty. Each
                // action is passed through T._ so it shows translated.
                lvLogs.Items.Clear();
                List<UserLog> logs = new List<UserLog>();
                if (allParameters != null)
                    if (allParameters[0].IsShareFile)
                    {
                        logs = allParameters[0].Logs;
                    }
                foreach (UserLog log in logs)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = log.CreatedAt.ToString(Default.DateTimeFormat);
                    item.SubItems.Add(log.Username);
                    item.SubItems.Add(T._(log.Action));
                    item.SubItems.Add(log.Details);
                    lvLogs.Items.Add(item);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 导出日志（审计）为 PDF
        /// </summary>
        private void exportLogs()
        {
            // After the permission check, it exports what the log list currently shows rather than
            // reading the logs again. The list reflects the last time the log tab was entered with
            // permission.
            if (!Forms2.MainForm2.CheckPermission(Permissions.VIEW_AUDIT_TRAIL))
                return;
            SaveFileDialog dialog = new SaveFileDialog { Filter = "PDF|*.pdf", FileName = "AuditLog.pdf" };
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            // A temporary grid turns the list items into DataGridViewRow objects, with
            // AllowUserToAddRows off so no blank trailing row is included. The using block
            // disposes it once export finishes.
            using (DataGridView dgv = new DataGridView { AllowUserToAddRows = false })
            {
                dgv.Columns.Add("Time", "");
                dgv.Columns.Add("Username", "");
                dgv.Columns.Add("Action", "");
                dgv.Columns.Add("Details", "");
                foreach (ListViewItem item in lvLogs.Items)
                {
                    dgv.Rows.Add(item.Text, item.SubItems[1].Text, item.SubItems[2].Text, item.SubItems[3].Text);
                }
                // ExportAuditLog takes a plain list, so the grid's rows are copied into one. Their
                // cells keep the time, user, action, details order.
                List<DataGridViewRow> rows = new List<DataGridViewRow>();
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    rows.Add(row);
                }
                if (Report.Print.ExportAuditLog(dialog.FileName, rows))
                    Message.ShowInfo(T._("导出成功"));
                else
                    Message.ShowError(T._("导出失败"));
            }
        }

        /// <summary>
        /// 切换到日志面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabpLog_Enter(object sender, EventArgs e)
        {
            // Permission is checked on every entry to this tab. Without it the list is not
            // refreshed and keeps whatever it showed before.
            if (Forms2.MainForm2.CheckPermission(Permissions.VIEW_AUDIT_TRAIL))
                refreshLogs();
        }
    }
}

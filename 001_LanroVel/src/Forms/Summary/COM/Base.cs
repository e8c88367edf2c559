/*
 * Shows a recording device's parameter summary in a borderless form that is not top-level, so
 * another control can host it. The owner calls LoadParameters with a COMParameters object. That
 * object is kept in a field and copied into labeled controls for device info, recorded statistics
 * and alarm limits, and any missing optional settings or humidity values are greyed out and
 * blanked. The stop and quick-format buttons ask the user to confirm, then raise events that carry
 * the same stored object, so LoadParameters must run before either button is used. A one-second
 * timer refreshes the device clock label, and loadLang sets captions and fonts once in the
 * constructor.
 */
using LanroVel.Consts;
using LanroVel.Controls;
using LanroVel.Models;
using LanroVel.Monitor;
using LanroVel.Utils;
using System;
using System.Drawing;
using System.Windows.Forms;
using Message = LanroVel.Utils.Message;

namespace LanroVel.Forms.Summary.COM
{
    public class Base : Form
    {
        /// <summary>
        /// Holds the last object passed to LoadParameters and stays null until that call. The stop
        /// and quick-format handlers pass this same reference to their events, and quick format
        /// rewrites its temperature limit arrays in place.
        /// </summary>
        private COMParameters parameters = null;
        /// <summary>
        /// 时钟
        /// </summary>
        private DateTime clock;

        /// <summary>
        /// Raised only after the user confirms stopping, with the stored parameters; this form does
        /// not talk to the device itself.
        /// </summary>
        public event Action<COMParameters> ESetStop;
        public event Action<COMParameters> EShowSetParameter;
        /// <summary>
        /// Raised after the user confirms a quick format; this form always passes 1 as the int, and
        /// the temperature limits have already gone through SetTempValueFToC.
        /// </summary>
        public event Action<COMParameters, int> QuickFormat;


        public Base()
        {
            InitializeComponent();
            TopLevel = false;
            // DoubleBuffered is a non-public property on Control, so it is set through reflection
            // with NonPublic and Instance binding to cut flicker when the alarm table repaints.
            tlpnlAlarm.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(tlpnlAlarm, true, null);


            // Must run after InitializeComponent because it writes to the controls that method
            // creates, replacing their designer texts and fonts.
            loadLang();
        }

        /// <summary>
        /// Copies the values from p into the controls. Any exception is caught, shown and logged,
        /// so controls filled before the failing step keep their new values and later ones keep
        /// their old ones. A null p is stored in the field first and then fails on the DeviceTime
        /// read.
        /// </summary>
        public void LoadParameters(COMParameters p)
        {
            try
            {
                parameters = p;
                // Reseeds the clock field from the device time; timer1_Tick then advances it one
                // second per tick.
                clock = p.DeviceTime;

                ltxtDeviceType.Value = p.ModelDesc;
                ltxtSerialId.Value = p.SerialNum;

                tboxLoggerDescription.Text = p.TravelDesc;
                ltxtInterval.Value = p.IntervalDesc;
                ltxtStatus.Value = p.DeviceStateDesc;

                ltxtTotalMemory.Value = p.DevicerCapacityMax.ToString();
                ltxtStartTime.Value = p.LoggerStartTimeDSC;
                ltxtExceptedStopTime.Value = p.expectStopTime.ToString();
                ltxtStopByButton.Value = p.ButtonStopAllowDesc;
                ltxtStartDelay.Value = p.DelayTimeDSC;
                // Stop is enabled only when DeviceStateValue is exactly 1; any other value,
                // including 2, disables it.
                if (p.DeviceStateValue == 1)
                {
                    btnStop.Enabled = true;
                }
                else
                {
                    btnStop.Enabled = false;
                }

                // Both conditions must hold: for example, state 1 with work mode 2 leaves the
                // button disabled, as does state 2 with any mode other than 2.
                if (p.DeviceStateValue == 2 && p.DeviceWorkMode == 2)
                {//设备停止且设备开启状态下才允许快速格式化
                    btnQuickFormat.Enabled = true;
                }
                else
                {
                    btnQuickFormat.Enabled = false;
                }


                // Each optional setting follows the same pattern. When its Available flag is set,
                // the control is enabled and shows the description; otherwise it is disabled and
                // cleared, so text from an earlier LoadParameters call does not linger.
                if (p.KeyToneAllowAvailable)
                {
                    ltxtKeyTone.Enabled = true;
                    ltxtKeyTone.Value = p.KeyToneAllowDesc;
                }
                else
                {
                    ltxtKeyTone.Enabled = false;
                    ltxtKeyTone.Value = "";
                }
                if (p.AlarmToneAllowAvailable)
                {
                    ltxtAlarmTone.Enabled = true;
                    ltxtAlarmTone.Value = p.AlarmToneAllowDesc;
                }
                else
                {
                    ltxtAlarmTone.Enabled = false;
                    ltxtAlarmTone.Value = "";
                }

                if (p.IntervalShortenedAvailable)
                {
                    ltxtIntervalShortend.Enabled = true;
                    ltxtIntervalShortend.Value = p.IntervalShortenedDesc;
                }
                else
                {
                    ltxtIntervalShortend.Enabled = false;
                    ltxtIntervalShortend.Value = "";
                }

                if (p.StroageModelAvailable)
                {
                    ltxtStorageMode.Enabled = true;
                    ltxtStorageMode.Value = p.StroageModelDesc;
                }
                else
                {
                    ltxtStorageMode.Enabled = false;
                    ltxtStorageMode.Value = "";
                }

                // Capacity shows the RecordsNumberActual field, while the data-point count on the
                // next line comes from the row count of RecordDT.
                ltxtCapacity.Value = p.RecordsNumberActual.ToString();

                ltxtDataSum.Value = p.RecordDT.Rows.Count.ToString();
                ltxtFirstPoint.Value = p.FirstRecordTimeDSC;
                ltxtLastPoint.Value = p.LastRecordTIimeDSC;
                ltxtElapsedTime.Value = p.ElapsedTimeDesc;

                ltxtHardWareVersion.Value = p.FirmwareVersionDesc;
                ltxtMaxTemp.Value = p.MaxTemDSC;
                ltxtMinTemp.Value = p.MinTemDSC;
                ltxtAverageTemp.Value = p.AverageTemDSC;
                lbUnit.Text = Public.Sensor1Unit;
                ltxtMkt.Value = p.MKTDSC;

                // Only index 0 of each limit and status array is shown, so an empty array throws
                // here and the catch block reports it.
                lblLimtUpT1.Text = p.UpperLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit;
                lblAlarmStatusUpT1.Text = p.AlarmStatusUpTempDesc[0];
                lblLimtDownT1.Text = p.LowerLimitTempValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor1Unit;
                lblAlarmStatusDownT1.Text = p.AlarmStatusDownTempDesc[0];

                lblAlarmT.Value = p.FirstTiggeredTempDSC;
                lbtTempUnit.Value = Public.Sensor1Unit;

                //湿度
                if (p.Sensor2AlarmAviable)
                {
                    // Sensor2AlarmAviable switches the humidity controls as a group; this branch
                    // also enables the temperature first-alarm field.
                    lblLimtUPHumi.Enabled = true;
                    lblLimtDownHumi.Enabled = true;
                    ltxtHumiMax.Enabled = true;
                    ltxtHumiMin.Enabled = true;
                    ltxtHumiAvg.Enabled = true;
                    lblAlarmStatusUpH.Enabled = true;
                    lblAlarmStatusDownH.Enabled = true;

                    lbSZHumi.Enabled = true;

                    lblAlarmH.Enabled = true;
                    lblAlarmT.Enabled = true;

                    lbHH.Enabled = true;
                    lbSZH.Enabled = true;
                    lbHL.Enabled = true;

                    lblAlarmH.Value = p.FirstTiggeredHumiDSC;
                    lblLimtUPHumi.Text = p.UpperLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit;
                    lblLimtDownHumi.Text = p.LowerLimitHumiValue[0].ToString(Default.OneDecimalPoint) + Public.Sensor2Unit;

                    ltxtHumiMax.Value = p.MaxHumiDSC;
                    ltxtHumiMin.Value = p.MinHumiDSC;
                    ltxtHumiAvg.Value = p.AverageHumiDSC;
                    lblAlarmStatusUpH.Text = p.AlarmStatusUpHumiDesc[0];
                    lblAlarmStatusDownH.Text = p.AlarmStatusDownHumiDesc[0];


                }
                else
                {
                    // Blanks the humidity texts, including lbSZHumi, so values from a previous
                    // load are not shown; lblAlarmH is disabled but keeps its last value.
                    lblLimtUPHumi.Enabled = false;
                    lblLimtDownHumi.Enabled = false;
                    ltxtHumiMax.Enabled = false;
                    ltxtHumiMin.Enabled = false;
                    ltxtHumiAvg.Enabled = false;
                    lblAlarmStatusUpH.Enabled = false;
                    lblAlarmStatusDownH.Enabled = false;

                    lbSZHumi.Enabled = false;

                    lblAlarmH.Enabled = false;

                    lbHH.Enabled = false;
                    lbSZH.Enabled = false;
                    lbHL.Enabled = false;

                    lblLimtUPHumi.Text = "";
                    lblLimtDownHumi.Text = "";
                    ltxtHumiMax.Value = "";
                    ltxtHumiMin.Value = "";
                    ltxtHumiAvg.Value = "";
                    lblAlarmStatusUpH.Text = "";
                    lblAlarmStatusDownH.Text = "";
                    lbSZHumi.Text = "";
                }
            }
            catch (Exception e)
            {
                // Shows the full exception text, stack trace included, and logs it under
                // SYSTEM_EVENT.
                Message.ShowError("Load parameters error: " + e.ToString());
                logger.Debug(Actions.SYSTEM_EVENT, e.ToString());
            }
        }

        /// <summary>
        /// Runs once, from the constructor. It sets every caption through T._, appends
        /// Public.Sensor1Name or Sensor2Name in parentheses so the temperature and humidity
        /// statistics can be told apart, then switches headings and alarm-table labels to
        /// Default.EnFont. A later change to a sensor name is not shown until a new form is built.
        /// </summary>
        private void loadLang()
        {
            lblDeviceInfo.Text = T._("设备信息");
            ltxtSerialId.Caption = T._("序列号");
            // The (H:M:S) suffix is added outside T._, so it stays the same whatever T._ returns.
            ltxtInterval.Caption = T._("记录间隔") + "(H:M:S)";
            ltxtStartTime.Caption = T._("启动时间");
            lblLoggerDesc.Text = T._("行程描述");
            ltxtStartDelay.Caption = T._("启动延时");
            lbtTempUnit.Caption = T._("温度单位");
            ltxtHardWareVersion.Caption = T._("固件版本号");
            ltxtCapacity.Caption = T._("数据总数");
            ltxtDataSum.Caption = T._("数据点数");
            ltxtFirstPoint.Caption = T._("首条记录时间");
            ltxtLastPoint.Caption = T._("末条记录时间");
            ltxtClock.Caption = T._("设备时间");
            ltxtElapsedTime.Caption = T._("记录时长");
            ltxtMkt.Caption = T._("平均动力学温度(MKT)");
            ltxtMaxTemp.Caption = T._("最大值") + "(" + Public.Sensor1Name + ")";
            ltxtMinTemp.Caption = T._("最小值") + "(" + Public.Sensor1Name + ")";
            ltxtAverageTemp.Caption = T._("平均值") + "(" + Public.Sensor1Name + ")";
            lblAlarmT.Caption = T._("首次报警") + "(" + Public.Sensor1Name + ")";

            ltxtHumiMax.Caption = T._("最大值") + "(" + Public.Sensor2Name + ")";
            ltxtHumiMin.Caption = T._("最小值") + "(" + Public.Sensor2Name + ")";
            ltxtHumiAvg.Caption = T._("平均值") + "(" + Public.Sensor2Name + ")";
            lblAlarmH.Caption = T._("首次报警") + "(" + Public.Sensor2Name + ")";

            lbAlarmZone.Text = T._("报警");
            lblAlarmStatus.Text = T._("报警状态");
            lbH1.Text = T._("高于1:");
            lbL1.Text = T._("低于1:");
            lbSZT.Text = T._("理想区域");
            lbHH.Text = T._("高于1:");
            lbHL.Text = T._("低于1:");
            lbSZH.Text = T._("理想区域");

            btnStop.Text = T._("停止记录");

            ltxtTotalMemory.Caption = T._("容量");
            lbH1.Text = T._("高于1:");
            lbL1.Text = T._("低于1:");
            lbHH.Text = T._("高于1:");
            lbHL.Text = T._("低于1:");
            lblAlarmSettings.Text = T._("信息统计");
            lblLoggerDesc.Text = T._("行程描述");
            ltxtStatus.Caption = T._("工作状态");
            ltxtStopByButton.Caption = T._("按键停止");
            ltxtExceptedStopTime.Caption = T._("预计停止时间");
            ltxtKeyTone.Caption = T._("提示音");
            ltxtAlarmTone.Caption = T._("报警");
            ltxtStorageMode.Caption = T._("存储方式");
            ltxtIntervalShortend.Caption = T._("超限间隔缩短");
            ltxtDeviceType.Caption = T._("设备型号");
            lbH1.Text = T._("高于1:");
            lbL1.Text = T._("低于1:");
            lbHH.Text = T._("高于1:");
            lbHL.Text = T._("低于1:");
            btnQuickFormat.Text = T._("快速格式化");
            lbFormateTip.Text = T._("可快速将当前参数重新配置到记录仪中");
            lbAlarm.Text = T._("报警信息");
            lbAlarm.Font = Default.EnFont;
            lbFormateTip.Font = Default.EnFont;

            lblDeviceInfo.Font = Default.EnFont;
            btnStop.Font = Default.EnFont;
            lblAlarmSettings.Font = Default.EnFont;
            lbAlarmZone.Font = Default.EnFont;
            lbUnit.Font = Default.EnFont;
            lblAlarmStatus.Font = Default.EnFont;
            lbH1.Font = Default.EnFont;
            lblLimtUpT1.Font = Default.EnFont;
            lblAlarmStatusUpT1.Font = Default.EnFont;
            lbSZT.Font = Default.EnFont;
            lblSz.Font = Default.EnFont;
            lbL1.Font = Default.EnFont;
            lblLimtDownT1.Font = Default.EnFont;
            lbHH.Font = Default.EnFont;
            lblLimtUPHumi.Font = Default.EnFont;
            lbSZH.Font = Default.EnFont;
            lbSZHumi.Font = Default.EnFont;
            lblAlarmStatusUpH.Font = Default.EnFont;
            lbHL.Font = Default.EnFont;
            lblLimtDownHumi.Font = Default.EnFont;
            lblAlarmStatusDownH.Font = Default.EnFont;

        }

        /// <summary>
        /// Called every 1000 ms because of the designer settings. It advances the clock field by
        /// one second, but the label is refreshed from Public.DeviceTime. Exceptions are swallowed,
        /// so a bad value never escapes the timer callback.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            //更新时钟
            try
            {
                clock = clock.AddSeconds(1);
                ltxtClock.Value = Public.DeviceTime.ToString(Default.DateTimeFormat);
            }
            catch (Exception)
            {
            }
        }

        private void Base_Load(object sender, EventArgs e)
        {
            // Fills the clock label at load, so it is not blank during the first second before the
            // timer ticks.
            ltxtClock.Value = Public.DeviceTime.ToString(Default.DateTimeFormat);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Only Cancel aborts; any other result from ShowConfirm goes on to raise ESetStop.
            DialogResult result = Message.ShowConfirm(T._("确定要停止记录么？"));
            if (result == DialogResult.Cancel)
            {
                return;
            }
            ESetStop(parameters);

        }

        private void lblAlarmH_Load(object sender, EventArgs e)
        {

        }

        private void btn_QuickFormat_Click(object sender, EventArgs e)
        {
            // Only No aborts; any other answer continues with the format.
            DialogResult result = Message.ShowWarningQuestion(T._("快速格式化将清空已记录数据，是否继续？"));
            if (result == DialogResult.No)
            {
                return;
            }
            else
            {
                // Disables the whole form, blocking further input while the format runs; nothing
                // in this form enables it again.
                this.Enabled = false;
                // Must come before QuickFormat, because the handler receives this same parameters
                // object with its limit arrays already rewritten.
                SetTempValueFToC();
                QuickFormat(parameters, 1);//调整上下限工程值

                //记录系统日志
                String infor = String.Format(T._("{0} 快速格式化，序列号={1}，CT={2}，CH={3}"), parameters.ModelDesc, parameters.SerialNum, parameters.RegulateTValue, parameters.RegulateHValue);
                // Logs under QUICKFORMAT with the model, serial number and the RegulateTValue and
                // RegulateHValue settings.
                logger.Info(Actions.QUICKFORMAT, infor);
            }
        }

        //SN软件下位机对于温度的高低限和正负点二个 参数, 通过上位机的设置调校, 此时的温度单位是华氏度,进行调整后再重新进行工程值的设置
        private void SetTempValueFToC()
        {
            // Rewrites each element of the upper, then the lower, temperature limit array in
            // place. Each element goes to Public.TempValueFToC together with SensorTempUnitVAL.
            // Exceptions are swallowed, so a failure partway leaves the earlier elements converted
            // and the rest unchanged, and the quick format still goes ahead.
            try
            {
                //转换高限 温度
                for (int x = 0; x < parameters.UpperLimitTempValue.Length; x++)
                {
                    float tempUpperLimit = Public.TempValueFToC(Convert.ToSingle(parameters.UpperLimitTempValue[x]), parameters.SensorTempUnitVAL);
                    parameters.UpperLimitTempValue[x] = tempUpperLimit;
                }

                //转换低限 温度
                for (int x = 0; x < parameters.LowerLimitTempValue.Length; x++)
                {
                    float tempLowerLimit = Public.TempValueFToC(Convert.ToSingle(parameters.LowerLimitTempValue[x]), parameters.SensorTempUnitVAL);
                    parameters.LowerLimitTempValue[x] = tempLowerLimit;
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Container that owns timer1 and serialPort1, both created with it in InitializeComponent,
        /// so disposing it disposes them too.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container only on an explicit Dispose call, not from finalization, then
        /// lets Form release everything else.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three stacked group boxes: a 4-row device-info grid, a 3-row summary grid and a
        /// 7-row alarm table, each with five 20 percent columns. The stop and quick-format buttons
        /// are anchored to the top right. In the alarm table, column 0 holds zone names, column 1
        /// limits and column 2 statuses; rows 1 and 3 are the temperature high and low, rows 4 and
        /// 6 the humidity high and low. Layout is suspended while controls are added and resumed at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDeviceInfo = new Label();
            this.lblAlarmSettings = new Label();
            this.timer1 = new Timer(this.components);
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.tlpnlAlarm = new TableLayoutPanel();
            this.lbAlarmZone = new Label();
            this.lbUnit = new Label();
            this.lbH1 = new Label();
            this.lblLimtUpT1 = new Label();
            this.lbSZT = new Label();
            this.lblSz = new Label();
            this.lbL1 = new Label();
            this.lblLimtDownT1 = new Label();
            this.lbHH = new Label();
            this.lblLimtUPHumi = new Label();
            this.lbSZH = new Label();
            this.lbSZHumi = new Label();
            this.lbHL = new Label();
            this.lblLimtDownHumi = new Label();
            this.lblAlarmStatus = new Label();
            this.lblAlarmStatusUpT1 = new Label();
            this.lblAlarmStatusDownT1 = new Label();
            this.lblAlarmStatusUpH = new Label();
            this.lblAlarmStatusDownH = new Label();
            this.btnStop = new Button();
            this.groupBox1 = new GroupBox();
            this.tlpDeviceInfo = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.tboxLoggerDescription = new TextBox();
            this.lblLoggerDesc = new Label();
            this.groupBox3 = new GroupBox();
            this.tlpLoggerSummary = new TableLayoutPanel();
            this.btnQuickFormat = new Button();
            this.lbAlarm = new Label();
            this.lbFormateTip = new Label();
            this.groupBox2 = new GroupBox();
            this.groupBox4 = new GroupBox();
            this.lblAlarmH = new LabelText();
            this.lblAlarmT = new LabelText();
            this.ltxtMaxTemp = new LabelText();
            this.ltxtHumiAvg = new LabelText();
            this.ltxtMinTemp = new LabelText();
            this.ltxtHumiMin = new LabelText();
            this.ltxtAverageTemp = new LabelText();
            this.ltxtHumiMax = new LabelText();
            this.ltxtMkt = new LabelText();
            this.ltxtLastPoint = new LabelText();
            this.ltxtFirstPoint = new LabelText();
            this.ltxtDataSum = new LabelText();
            this.ltxtHardWareVersion = new LabelText();
            this.ltxtDeviceType = new LabelText();
            this.ltxtInterval = new LabelText();
            this.ltxtSerialId = new LabelText();
            this.ltxtStatus = new LabelText();
            this.ltxtClock = new LabelText();
            this.ltxtStartDelay = new LabelText();
            this.lbtTempUnit = new LabelText();
            this.ltxtStartTime = new LabelText();
            this.ltxtExceptedStopTime = new LabelText();
            this.ltxtElapsedTime = new LabelText();
            this.ltxtStopByButton = new LabelText();
            this.ltxtKeyTone = new LabelText();
            this.ltxtAlarmTone = new LabelText();
            this.ltxtStorageMode = new LabelText();
            this.ltxtIntervalShortend = new LabelText();
            this.ltxtTotalMemory = new LabelText();
            this.ltxtCapacity = new LabelText();
            this.tlpnlAlarm.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tlpDeviceInfo.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tlpLoggerSummary.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDeviceInfo
            // 
            this.lblDeviceInfo.AutoSize = true;
            this.lblDeviceInfo.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDeviceInfo.ForeColor = Color.Blue;
            this.lblDeviceInfo.Location = new Point(6, 0);
            this.lblDeviceInfo.Name = "lblDeviceInfo";
            this.lblDeviceInfo.Size = new Size(109, 15);
            this.lblDeviceInfo.TabIndex = 16;
            this.lblDeviceInfo.Text = "Device Information";
            // 
            // lblAlarmSettings
            // 
            this.lblAlarmSettings.AutoSize = true;
            this.lblAlarmSettings.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblAlarmSettings.ForeColor = Color.Blue;
            this.lblAlarmSettings.Location = new Point(6, 0);
            this.lblAlarmSettings.Name = "lblAlarmSettings";
            this.lblAlarmSettings.Size = new Size(102, 15);
            this.lblAlarmSettings.TabIndex = 18;
            this.lblAlarmSettings.Text = "Logger Summary";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // tlpnlAlarm
            // 
            this.tlpnlAlarm.CellBorderStyle = TableLayoutPanelCellBorderStyle.Outset;
            this.tlpnlAlarm.ColumnCount = 5;
            this.tlpnlAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpnlAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpnlAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpnlAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpnlAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpnlAlarm.Controls.Add(this.lbAlarmZone, 0, 0);
            this.tlpnlAlarm.Controls.Add(this.lbUnit, 1, 0);
            this.tlpnlAlarm.Controls.Add(this.lbH1, 0, 1);
            this.tlpnlAlarm.Controls.Add(this.lblLimtUpT1, 1, 1);
            this.tlpnlAlarm.Controls.Add(this.lbSZT, 0, 2);
            this.tlpnlAlarm.Controls.Add(this.lblSz, 1, 2);
            this.tlpnlAlarm.Controls.Add(this.lbL1, 0, 3);
            this.tlpnlAlarm.Controls.Add(this.lblLimtDownT1, 1, 3);
            this.tlpnlAlarm.Controls.Add(this.lbHH, 0, 4);
            this.tlpnlAlarm.Controls.Add(this.lblLimtUPHumi, 1, 4);
            this.tlpnlAlarm.Controls.Add(this.lbSZH, 0, 5);
            this.tlpnlAlarm.Controls.Add(this.lbSZHumi, 1, 5);
            this.tlpnlAlarm.Controls.Add(this.lbHL, 0, 6);
            this.tlpnlAlarm.Controls.Add(this.lblLimtDownHumi, 1, 6);
            this.tlpnlAlarm.Controls.Add(this.lblAlarmStatus, 2, 0);
            this.tlpnlAlarm.Controls.Add(this.lblAlarmStatusUpT1, 2, 1);
            this.tlpnlAlarm.Controls.Add(this.lblAlarmStatusDownT1, 2, 3);
            this.tlpnlAlarm.Controls.Add(this.lblAlarmStatusUpH, 2, 4);
            this.tlpnlAlarm.Controls.Add(this.lblAlarmStatusDownH, 2, 6);
            this.tlpnlAlarm.Dock = DockStyle.Fill;
            this.tlpnlAlarm.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tlpnlAlarm.Location = new Point(3, 17);
            this.tlpnlAlarm.Margin = new Padding(1);
            this.tlpnlAlarm.Name = "tlpnlAlarm";
            this.tlpnlAlarm.RowCount = 7;
            this.tlpnlAlarm.RowStyles.Add(new RowStyle(SizeType.Percent, 14.78873F));
            this.tlpnlAlarm.RowStyles.Add(new RowStyle(SizeType.Percent, 14.78873F));
            this.tlpnlAlarm.RowStyles.Add(new RowStyle(SizeType.Percent, 14.78873F));
            this.tlpnlAlarm.RowStyles.Add(new RowStyle(SizeType.Percent, 14.78873F));
            this.tlpnlAlarm.RowStyles.Add(new RowStyle(SizeType.Percent, 13.38028F));
            this.tlpnlAlarm.RowStyles.Add(new RowStyle(SizeType.Percent, 16.90141F));
            this.tlpnlAlarm.RowStyles.Add(new RowStyle(SizeType.Percent, 14.08451F));
            this.tlpnlAlarm.Size = new Size(852, 143);
            this.tlpnlAlarm.TabIndex = 72;
            // 
            // lbAlarmZone
            // 
            this.lbAlarmZone.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lbAlarmZone.AutoSize = true;
            this.lbAlarmZone.Location = new Point(5, 2);
            this.lbAlarmZone.Name = "lbAlarmZone";
            this.lbAlarmZone.Size = new Size(162, 18);
            this.lbAlarmZone.TabIndex = 58;
            this.lbAlarmZone.Text = "Alarm Zone";
            this.lbAlarmZone.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbUnit
            // 
            this.lbUnit.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lbUnit.AutoSize = true;
            this.lbUnit.Location = new Point(175, 2);
            this.lbUnit.Name = "lbUnit";
            this.lbUnit.Size = new Size(162, 18);
            this.lbUnit.TabIndex = 68;
            this.lbUnit.Text = "℃";
            this.lbUnit.TextAlign = ContentAlignment.MiddleCenter;
            this.lbUnit.Visible = false;
            // 
            // lbH1
            // 
            this.lbH1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lbH1.AutoSize = true;
            this.lbH1.Location = new Point(5, 22);
            this.lbH1.Name = "lbH1";
            this.lbH1.Size = new Size(162, 18);
            this.lbH1.TabIndex = 61;
            this.lbH1.Text = "H1:Over";
            this.lbH1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblLimtUpT1
            // 
            this.lblLimtUpT1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblLimtUpT1.AutoSize = true;
            this.lblLimtUpT1.Location = new Point(175, 22);
            this.lblLimtUpT1.Name = "lblLimtUpT1";
            this.lblLimtUpT1.Size = new Size(162, 18);
            this.lblLimtUpT1.TabIndex = 9;
            this.lblLimtUpT1.Text = "0";
            this.lblLimtUpT1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbSZT
            // 
            this.lbSZT.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lbSZT.AutoSize = true;
            this.lbSZT.Location = new Point(5, 42);
            this.lbSZT.Name = "lbSZT";
            this.lbSZT.Size = new Size(162, 18);
            this.lbSZT.TabIndex = 62;
            this.lbSZT.Text = "Ideal Region";
            this.lbSZT.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblSz
            // 
            this.lblSz.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblSz.AutoSize = true;
            this.lblSz.Location = new Point(175, 42);
            this.lblSz.Name = "lblSz";
            this.lblSz.Size = new Size(162, 18);
            this.lblSz.TabIndex = 10;
            this.lblSz.Text = "SZ";
            this.lblSz.TextAlign = ContentAlignment.MiddleCenter;
            this.lblSz.Visible = false;
            // 
            // lbL1
            // 
            this.lbL1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lbL1.AutoSize = true;
            this.lbL1.Location = new Point(5, 62);
            this.lbL1.Name = "lbL1";
            this.lbL1.Size = new Size(162, 18);
            this.lbL1.TabIndex = 63;
            this.lbL1.Text = "L1:Below";
            this.lbL1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblLimtDownT1
            // 
            this.lblLimtDownT1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblLimtDownT1.AutoSize = true;
            this.lblLimtDownT1.Location = new Point(175, 62);
            this.lblLimtDownT1.Name = "lblLimtDownT1";
            this.lblLimtDownT1.Size = new Size(162, 18);
            this.lblLimtDownT1.TabIndex = 11;
            this.lblLimtDownT1.Text = "0";
            this.lblLimtDownT1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbHH
            // 
            this.lbHH.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lbHH.AutoSize = true;
            this.lbHH.Location = new Point(5, 82);
            this.lbHH.Name = "lbHH";
            this.lbHH.Size = new Size(162, 16);
            this.lbHH.TabIndex = 65;
            this.lbHH.Text = "HH:Over";
            this.lbHH.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblLimtUPHumi
            // 
            this.lblLimtUPHumi.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblLimtUPHumi.AutoSize = true;
            this.lblLimtUPHumi.Location = new Point(175, 82);
            this.lblLimtUPHumi.Name = "lblLimtUPHumi";
            this.lblLimtUPHumi.Size = new Size(162, 16);
            this.lblLimtUPHumi.TabIndex = 43;
            this.lblLimtUPHumi.Text = "0";
            this.lblLimtUPHumi.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbSZH
            // 
            this.lbSZH.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lbSZH.AutoSize = true;
            this.lbSZH.Location = new Point(5, 100);
            this.lbSZH.Name = "lbSZH";
            this.lbSZH.Size = new Size(162, 20);
            this.lbSZH.TabIndex = 66;
            this.lbSZH.Text = "Ideal Region";
            this.lbSZH.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbSZHumi
            // 
            this.lbSZHumi.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lbSZHumi.AutoSize = true;
            this.lbSZHumi.Location = new Point(175, 100);
            this.lbSZHumi.Name = "lbSZHumi";
            this.lbSZHumi.Size = new Size(162, 20);
            this.lbSZHumi.TabIndex = 55;
            this.lbSZHumi.Text = "SZ";
            this.lbSZHumi.TextAlign = ContentAlignment.MiddleCenter;
            this.lbSZHumi.Visible = false;
            // 
            // lbHL
            // 
            this.lbHL.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lbHL.AutoSize = true;
            this.lbHL.Location = new Point(5, 122);
            this.lbHL.Name = "lbHL";
            this.lbHL.Size = new Size(162, 19);
            this.lbHL.TabIndex = 67;
            this.lbHL.Text = "HL:Below";
            this.lbHL.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblLimtDownHumi
            // 
            this.lblLimtDownHumi.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblLimtDownHumi.AutoSize = true;
            this.lblLimtDownHumi.Location = new Point(175, 122);
            this.lblLimtDownHumi.Name = "lblLimtDownHumi";
            this.lblLimtDownHumi.Size = new Size(162, 19);
            this.lblLimtDownHumi.TabIndex = 44;
            this.lblLimtDownHumi.Text = "0";
            this.lblLimtDownHumi.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblAlarmStatus
            // 
            this.lblAlarmStatus.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblAlarmStatus.AutoSize = true;
            this.lblAlarmStatus.Location = new Point(345, 2);
            this.lblAlarmStatus.Name = "lblAlarmStatus";
            this.lblAlarmStatus.Size = new Size(162, 18);
            this.lblAlarmStatus.TabIndex = 6;
            this.lblAlarmStatus.Text = "Alarm Status";
            this.lblAlarmStatus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblAlarmStatusUpT1
            // 
            this.lblAlarmStatusUpT1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblAlarmStatusUpT1.AutoSize = true;
            this.lblAlarmStatusUpT1.Location = new Point(345, 22);
            this.lblAlarmStatusUpT1.Name = "lblAlarmStatusUpT1";
            this.lblAlarmStatusUpT1.Size = new Size(162, 18);
            this.lblAlarmStatusUpT1.TabIndex = 27;
            this.lblAlarmStatusUpT1.Text = "-";
            this.lblAlarmStatusUpT1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblAlarmStatusDownT1
            // 
            this.lblAlarmStatusDownT1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblAlarmStatusDownT1.AutoSize = true;
            this.lblAlarmStatusDownT1.Location = new Point(345, 62);
            this.lblAlarmStatusDownT1.Name = "lblAlarmStatusDownT1";
            this.lblAlarmStatusDownT1.Size = new Size(162, 18);
            this.lblAlarmStatusDownT1.TabIndex = 37;
            this.lblAlarmStatusDownT1.Text = "-";
            this.lblAlarmStatusDownT1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblAlarmStatusUpH
            // 
            this.lblAlarmStatusUpH.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblAlarmStatusUpH.AutoSize = true;
            this.lblAlarmStatusUpH.Location = new Point(345, 82);
            this.lblAlarmStatusUpH.Name = "lblAlarmStatusUpH";
            this.lblAlarmStatusUpH.Size = new Size(162, 16);
            this.lblAlarmStatusUpH.TabIndex = 49;
            this.lblAlarmStatusUpH.Text = "-";
            this.lblAlarmStatusUpH.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblAlarmStatusDownH
            // 
            this.lblAlarmStatusDownH.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblAlarmStatusDownH.AutoSize = true;
            this.lblAlarmStatusDownH.Location = new Point(345, 122);
            this.lblAlarmStatusDownH.Name = "lblAlarmStatusDownH";
            this.lblAlarmStatusDownH.Size = new Size(162, 19);
            this.lblAlarmStatusDownH.TabIndex = 54;
            this.lblAlarmStatusDownH.Text = "-";
            this.lblAlarmStatusDownH.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnStop.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnStop.Location = new Point(871, 29);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new Size(105, 45);
            this.btnStop.TabIndex = 76;
            this.btnStop.Text = "停止记录";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.tlpDeviceInfo);
            this.groupBox1.Controls.Add(this.lblDeviceInfo);
            this.groupBox1.Location = new Point(8, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(858, 178);
            this.groupBox1.TabIndex = 84;
            this.groupBox1.TabStop = false;
            // 
            // tlpDeviceInfo
            // 
            this.tlpDeviceInfo.ColumnCount = 5;
            this.tlpDeviceInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpDeviceInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpDeviceInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpDeviceInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpDeviceInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpDeviceInfo.Controls.Add(this.ltxtHardWareVersion, 3, 0);
            this.tlpDeviceInfo.Controls.Add(this.ltxtDeviceType, 0, 0);
            this.tlpDeviceInfo.Controls.Add(this.ltxtInterval, 0, 1);
            this.tlpDeviceInfo.Controls.Add(this.ltxtSerialId, 2, 0);
            this.tlpDeviceInfo.Controls.Add(this.ltxtStatus, 1, 1);
            this.tlpDeviceInfo.Controls.Add(this.ltxtClock, 1, 0);
            this.tlpDeviceInfo.Controls.Add(this.ltxtStartDelay, 2, 1);
            this.tlpDeviceInfo.Controls.Add(this.lbtTempUnit, 3, 1);
            this.tlpDeviceInfo.Controls.Add(this.ltxtStartTime, 0, 2);
            this.tlpDeviceInfo.Controls.Add(this.ltxtExceptedStopTime, 1, 2);
            this.tlpDeviceInfo.Controls.Add(this.ltxtElapsedTime, 2, 2);
            this.tlpDeviceInfo.Controls.Add(this.ltxtStopByButton, 0, 3);
            this.tlpDeviceInfo.Controls.Add(this.ltxtKeyTone, 1, 3);
            this.tlpDeviceInfo.Controls.Add(this.ltxtAlarmTone, 2, 3);
            this.tlpDeviceInfo.Controls.Add(this.ltxtStorageMode, 3, 2);
            this.tlpDeviceInfo.Controls.Add(this.ltxtIntervalShortend, 4, 2);
            this.tlpDeviceInfo.Controls.Add(this.ltxtTotalMemory, 3, 3);
            this.tlpDeviceInfo.Controls.Add(this.panel1, 4, 0);
            this.tlpDeviceInfo.Dock = DockStyle.Fill;
            this.tlpDeviceInfo.Location = new Point(3, 17);
            this.tlpDeviceInfo.Name = "tlpDeviceInfo";
            this.tlpDeviceInfo.RowCount = 4;
            this.tlpDeviceInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlpDeviceInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlpDeviceInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlpDeviceInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tlpDeviceInfo.Size = new Size(852, 158);
            this.tlpDeviceInfo.TabIndex = 84;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tboxLoggerDescription);
            this.panel1.Controls.Add(this.lblLoggerDesc);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(680, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.tlpDeviceInfo.SetRowSpan(this.panel1, 2);
            this.panel1.Size = new Size(172, 78);
            this.panel1.TabIndex = 60;
            // 
            // tboxLoggerDescription
            // 
            this.tboxLoggerDescription.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tboxLoggerDescription.Enabled = false;
            this.tboxLoggerDescription.Location = new Point(3, 20);
            this.tboxLoggerDescription.Multiline = true;
            this.tboxLoggerDescription.Name = "tboxLoggerDescription";
            this.tboxLoggerDescription.ReadOnly = true;
            this.tboxLoggerDescription.Size = new Size(168, 55);
            this.tboxLoggerDescription.TabIndex = 1;
            // 
            // lblLoggerDesc
            // 
            this.lblLoggerDesc.AutoSize = true;
            this.lblLoggerDesc.Location = new Point(4, 4);
            this.lblLoggerDesc.Name = "lblLoggerDesc";
            this.lblLoggerDesc.Size = new Size(113, 12);
            this.lblLoggerDesc.TabIndex = 0;
            this.lblLoggerDesc.Text = "Logger Description";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.tlpLoggerSummary);
            this.groupBox3.Controls.Add(this.lblAlarmSettings);
            this.groupBox3.Location = new Point(8, 186);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(855, 146);
            this.groupBox3.TabIndex = 86;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "1";
            // 
            // tlpLoggerSummary
            // 
            this.tlpLoggerSummary.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tlpLoggerSummary.ColumnCount = 5;
            this.tlpLoggerSummary.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpLoggerSummary.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpLoggerSummary.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpLoggerSummary.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpLoggerSummary.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpLoggerSummary.Controls.Add(this.ltxtCapacity, 0, 0);
            this.tlpLoggerSummary.Controls.Add(this.lblAlarmH, 3, 2);
            this.tlpLoggerSummary.Controls.Add(this.ltxtMaxTemp, 0, 1);
            this.tlpLoggerSummary.Controls.Add(this.ltxtHumiAvg, 2, 2);
            this.tlpLoggerSummary.Controls.Add(this.ltxtMinTemp, 1, 1);
            this.tlpLoggerSummary.Controls.Add(this.ltxtHumiMin, 1, 2);
            this.tlpLoggerSummary.Controls.Add(this.ltxtAverageTemp, 2, 1);
            this.tlpLoggerSummary.Controls.Add(this.ltxtHumiMax, 0, 2);
            this.tlpLoggerSummary.Controls.Add(this.ltxtLastPoint, 3, 0);
            this.tlpLoggerSummary.Controls.Add(this.ltxtFirstPoint, 2, 0);
            this.tlpLoggerSummary.Controls.Add(this.ltxtDataSum, 1, 0);
            this.tlpLoggerSummary.Controls.Add(this.ltxtMkt, 3, 1);
            this.tlpLoggerSummary.Controls.Add(this.lblAlarmT, 4, 0);
            this.tlpLoggerSummary.Location = new Point(3, 17);
            this.tlpLoggerSummary.Margin = new Padding(1);
            this.tlpLoggerSummary.Name = "tlpLoggerSummary";
            this.tlpLoggerSummary.RowCount = 3;
            this.tlpLoggerSummary.RowStyles.Add(new RowStyle(SizeType.Percent, 34.12698F));
            this.tlpLoggerSummary.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tlpLoggerSummary.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tlpLoggerSummary.Size = new Size(849, 126);
            this.tlpLoggerSummary.TabIndex = 84;
            // 
            // btnQuickFormat
            // 
            this.btnQuickFormat.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnQuickFormat.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnQuickFormat.Location = new Point(869, 94);
            this.btnQuickFormat.Name = "btnQuickFormat";
            this.btnQuickFormat.Size = new Size(105, 45);
            this.btnQuickFormat.TabIndex = 87;
            this.btnQuickFormat.Text = "快速格式化";
            this.btnQuickFormat.UseVisualStyleBackColor = true;
            this.btnQuickFormat.Click += new EventHandler(this.btn_QuickFormat_Click);
            // 
            // lbAlarm
            // 
            this.lbAlarm.AutoSize = true;
            this.lbAlarm.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbAlarm.ForeColor = Color.Blue;
            this.lbAlarm.Location = new Point(6, -2);
            this.lbAlarm.Name = "lbAlarm";
            this.lbAlarm.Size = new Size(39, 15);
            this.lbAlarm.TabIndex = 90;
            this.lbAlarm.Text = "alarm";
            // 
            // lbFormateTip
            // 
            this.lbFormateTip.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lbFormateTip.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbFormateTip.ForeColor = Color.Blue;
            this.lbFormateTip.Location = new Point(868, 145);
            this.lbFormateTip.Margin = new Padding(3);
            this.lbFormateTip.Name = "lbFormateTip";
            this.lbFormateTip.Padding = new Padding(10, 0, 0, 0);
            this.lbFormateTip.Size = new Size(111, 105);
            this.lbFormateTip.TabIndex = 91;
            this.lbFormateTip.Text = "0";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.groupBox2.Location = new Point(870, 84);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(10, 0, 0, 0);
            this.groupBox2.Size = new Size(115, 2);
            this.groupBox2.TabIndex = 92;
            this.groupBox2.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.tlpnlAlarm);
            this.groupBox4.Controls.Add(this.lbAlarm);
            this.groupBox4.Location = new Point(8, 343);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(858, 163);
            this.groupBox4.TabIndex = 93;
            this.groupBox4.TabStop = false;
            // 
            // lblAlarmH
            // 
            this.lblAlarmH.AutoSize = true;
            this.lblAlarmH.Caption = "Alarm At Humi";
            this.lblAlarmH.Dock = DockStyle.Fill;
            this.lblAlarmH.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblAlarmH.Location = new Point(510, 87);
            this.lblAlarmH.Margin = new Padding(3, 4, 3, 4);
            this.lblAlarmH.Name = "lblAlarmH";
            this.lblAlarmH.Padding = new Padding(0, 0, 40, 0);
            this.lblAlarmH.Size = new Size(163, 35);
            this.lblAlarmH.TabIndex = 73;
            this.lblAlarmH.TabStop = false;
            this.lblAlarmH.Value = "";
            // 
            // lblAlarmT
            // 
            this.lblAlarmT.AutoSize = true;
            this.lblAlarmT.Caption = "Alarm At Temp";
            this.lblAlarmT.Dock = DockStyle.Fill;
            this.lblAlarmT.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblAlarmT.Location = new Point(679, 4);
            this.lblAlarmT.Margin = new Padding(3, 4, 3, 4);
            this.lblAlarmT.Name = "lblAlarmT";
            this.lblAlarmT.Padding = new Padding(0, 0, 40, 0);
            this.lblAlarmT.Size = new Size(167, 34);
            this.lblAlarmT.TabIndex = 74;
            this.lblAlarmT.TabStop = false;
            this.lblAlarmT.Value = "";
            // 
            // ltxtMaxTemp
            // 
            this.ltxtMaxTemp.AutoSize = true;
            this.ltxtMaxTemp.Caption = "Max (Temp)";
            this.ltxtMaxTemp.Dock = DockStyle.Fill;
            this.ltxtMaxTemp.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtMaxTemp.Location = new Point(3, 46);
            this.ltxtMaxTemp.Margin = new Padding(3, 4, 3, 4);
            this.ltxtMaxTemp.Name = "ltxtMaxTemp";
            this.ltxtMaxTemp.Padding = new Padding(0, 0, 40, 0);
            this.ltxtMaxTemp.Size = new Size(163, 33);
            this.ltxtMaxTemp.TabIndex = 61;
            this.ltxtMaxTemp.TabStop = false;
            this.ltxtMaxTemp.Value = "";
            // 
            // ltxtHumiAvg
            // 
            this.ltxtHumiAvg.AutoSize = true;
            this.ltxtHumiAvg.Caption = "Avg(Humi)";
            this.ltxtHumiAvg.Dock = DockStyle.Fill;
            this.ltxtHumiAvg.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtHumiAvg.Location = new Point(341, 87);
            this.ltxtHumiAvg.Margin = new Padding(3, 4, 3, 4);
            this.ltxtHumiAvg.Name = "ltxtHumiAvg";
            this.ltxtHumiAvg.Padding = new Padding(0, 0, 40, 0);
            this.ltxtHumiAvg.Size = new Size(163, 35);
            this.ltxtHumiAvg.TabIndex = 71;
            this.ltxtHumiAvg.TabStop = false;
            this.ltxtHumiAvg.Value = "";
            // 
            // ltxtMinTemp
            // 
            this.ltxtMinTemp.AutoSize = true;
            this.ltxtMinTemp.Caption = "Min(Temp)";
            this.ltxtMinTemp.Dock = DockStyle.Fill;
            this.ltxtMinTemp.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtMinTemp.Location = new Point(172, 46);
            this.ltxtMinTemp.Margin = new Padding(3, 4, 3, 4);
            this.ltxtMinTemp.Name = "ltxtMinTemp";
            this.ltxtMinTemp.Padding = new Padding(0, 0, 40, 0);
            this.ltxtMinTemp.Size = new Size(163, 33);
            this.ltxtMinTemp.TabIndex = 66;
            this.ltxtMinTemp.TabStop = false;
            this.ltxtMinTemp.Value = "";
            // 
            // ltxtHumiMin
            // 
            this.ltxtHumiMin.AutoSize = true;
            this.ltxtHumiMin.Caption = "Min(Humi)";
            this.ltxtHumiMin.Dock = DockStyle.Fill;
            this.ltxtHumiMin.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtHumiMin.Location = new Point(172, 87);
            this.ltxtHumiMin.Margin = new Padding(3, 4, 3, 4);
            this.ltxtHumiMin.Name = "ltxtHumiMin";
            this.ltxtHumiMin.Padding = new Padding(0, 0, 40, 0);
            this.ltxtHumiMin.Size = new Size(163, 35);
            this.ltxtHumiMin.TabIndex = 68;
            this.ltxtHumiMin.TabStop = false;
            this.ltxtHumiMin.Value = "";
            // 
            // ltxtAverageTemp
            // 
            this.ltxtAverageTemp.AutoSize = true;
            this.ltxtAverageTemp.Caption = "Avg(Temp)";
            this.ltxtAverageTemp.Dock = DockStyle.Fill;
            this.ltxtAverageTemp.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtAverageTemp.Location = new Point(341, 46);
            this.ltxtAverageTemp.Margin = new Padding(3, 4, 3, 4);
            this.ltxtAverageTemp.Name = "ltxtAverageTemp";
            this.ltxtAverageTemp.Padding = new Padding(0, 0, 40, 0);
            this.ltxtAverageTemp.Size = new Size(163, 33);
            this.ltxtAverageTemp.TabIndex = 70;
            this.ltxtAverageTemp.TabStop = false;
            this.ltxtAverageTemp.Value = "";
            // 
            // ltxtHumiMax
            // 
            this.ltxtHumiMax.AutoSize = true;
            this.ltxtHumiMax.Caption = "Max(Humi)";
            this.ltxtHumiMax.Dock = DockStyle.Fill;
            this.ltxtHumiMax.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtHumiMax.Location = new Point(3, 87);
            this.ltxtHumiMax.Margin = new Padding(3, 4, 3, 4);
            this.ltxtHumiMax.Name = "ltxtHumiMax";
            this.ltxtHumiMax.Padding = new Padding(0, 0, 40, 0);
            this.ltxtHumiMax.Size = new Size(163, 35);
            this.ltxtHumiMax.TabIndex = 63;
            this.ltxtHumiMax.TabStop = false;
            this.ltxtHumiMax.Value = "";
            // 
            // ltxtMkt
            // 
            this.ltxtMkt.AutoSize = true;
            this.ltxtMkt.Caption = "MKT";
            this.ltxtMkt.Dock = DockStyle.Fill;
            this.ltxtMkt.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtMkt.Location = new Point(510, 46);
            this.ltxtMkt.Margin = new Padding(3, 4, 3, 4);
            this.ltxtMkt.Name = "ltxtMkt";
            this.ltxtMkt.Padding = new Padding(0, 0, 40, 0);
            this.ltxtMkt.Size = new Size(163, 33);
            this.ltxtMkt.TabIndex = 75;
            this.ltxtMkt.TabStop = false;
            this.ltxtMkt.Value = "";
            // 
            // ltxtLastPoint
            // 
            this.ltxtLastPoint.AutoSize = true;
            this.ltxtLastPoint.Caption = "Last Point";
            this.ltxtLastPoint.Dock = DockStyle.Fill;
            this.ltxtLastPoint.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtLastPoint.Location = new Point(510, 4);
            this.ltxtLastPoint.Margin = new Padding(3, 4, 3, 4);
            this.ltxtLastPoint.Name = "ltxtLastPoint";
            this.ltxtLastPoint.Padding = new Padding(0, 0, 40, 0);
            this.ltxtLastPoint.Size = new Size(163, 34);
            this.ltxtLastPoint.TabIndex = 69;
            this.ltxtLastPoint.TabStop = false;
            this.ltxtLastPoint.Value = "";
            // 
            // ltxtFirstPoint
            // 
            this.ltxtFirstPoint.AutoSize = true;
            this.ltxtFirstPoint.Caption = "First Point";
            this.ltxtFirstPoint.Dock = DockStyle.Fill;
            this.ltxtFirstPoint.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtFirstPoint.Location = new Point(341, 4);
            this.ltxtFirstPoint.Margin = new Padding(3, 4, 3, 4);
            this.ltxtFirstPoint.Name = "ltxtFirstPoint";
            this.ltxtFirstPoint.Padding = new Padding(0, 0, 40, 0);
            this.ltxtFirstPoint.Size = new Size(163, 34);
            this.ltxtFirstPoint.TabIndex = 64;
            this.ltxtFirstPoint.TabStop = false;
            this.ltxtFirstPoint.Value = "";
            // 
            // ltxtDataSum
            // 
            this.ltxtDataSum.AutoSize = true;
            this.ltxtDataSum.Caption = "Data Sum";
            this.ltxtDataSum.Dock = DockStyle.Fill;
            this.ltxtDataSum.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtDataSum.Location = new Point(172, 4);
            this.ltxtDataSum.Margin = new Padding(3, 4, 3, 4);
            this.ltxtDataSum.Name = "ltxtDataSum";
            this.ltxtDataSum.Padding = new Padding(0, 0, 40, 0);
            this.ltxtDataSum.Size = new Size(163, 34);
            this.ltxtDataSum.TabIndex = 79;
            this.ltxtDataSum.TabStop = false;
            this.ltxtDataSum.Value = "";
            // 
            // ltxtHardWareVersion
            // 
            this.ltxtHardWareVersion.AutoSize = true;
            this.ltxtHardWareVersion.Caption = "Hard Version";
            this.ltxtHardWareVersion.Dock = DockStyle.Fill;
            this.ltxtHardWareVersion.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtHardWareVersion.Location = new Point(513, 4);
            this.ltxtHardWareVersion.Margin = new Padding(3, 4, 3, 4);
            this.ltxtHardWareVersion.Name = "ltxtHardWareVersion";
            this.ltxtHardWareVersion.Padding = new Padding(0, 0, 40, 0);
            this.ltxtHardWareVersion.Size = new Size(164, 31);
            this.ltxtHardWareVersion.TabIndex = 58;
            this.ltxtHardWareVersion.TabStop = false;
            this.ltxtHardWareVersion.Value = "";
            // 
            // ltxtDeviceType
            // 
            this.ltxtDeviceType.AutoSize = true;
            this.ltxtDeviceType.Caption = "Device Type";
            this.ltxtDeviceType.Dock = DockStyle.Fill;
            this.ltxtDeviceType.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtDeviceType.Location = new Point(3, 4);
            this.ltxtDeviceType.Margin = new Padding(3, 4, 3, 4);
            this.ltxtDeviceType.Name = "ltxtDeviceType";
            this.ltxtDeviceType.Padding = new Padding(0, 0, 40, 0);
            this.ltxtDeviceType.Size = new Size(164, 31);
            this.ltxtDeviceType.TabIndex = 59;
            this.ltxtDeviceType.Value = "";
            // 
            // ltxtInterval
            // 
            this.ltxtInterval.AutoSize = true;
            this.ltxtInterval.Caption = "Interval";
            this.ltxtInterval.Dock = DockStyle.Fill;
            this.ltxtInterval.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtInterval.Location = new Point(3, 43);
            this.ltxtInterval.Margin = new Padding(3, 4, 3, 4);
            this.ltxtInterval.Name = "ltxtInterval";
            this.ltxtInterval.Padding = new Padding(0, 0, 40, 0);
            this.ltxtInterval.Size = new Size(164, 31);
            this.ltxtInterval.TabIndex = 46;
            this.ltxtInterval.TabStop = false;
            this.ltxtInterval.Value = "";
            // 
            // ltxtSerialId
            // 
            this.ltxtSerialId.AutoSize = true;
            this.ltxtSerialId.Caption = "Serial Id";
            this.ltxtSerialId.Dock = DockStyle.Fill;
            this.ltxtSerialId.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtSerialId.Location = new Point(343, 4);
            this.ltxtSerialId.Margin = new Padding(3, 4, 3, 4);
            this.ltxtSerialId.Name = "ltxtSerialId";
            this.ltxtSerialId.Padding = new Padding(0, 0, 40, 0);
            this.ltxtSerialId.Size = new Size(164, 31);
            this.ltxtSerialId.TabIndex = 18;
            this.ltxtSerialId.TabStop = false;
            this.ltxtSerialId.Value = "";
            // 
            // ltxtStatus
            // 
            this.ltxtStatus.AutoSize = true;
            this.ltxtStatus.Caption = "Device Status";
            this.ltxtStatus.Dock = DockStyle.Fill;
            this.ltxtStatus.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtStatus.Location = new Point(173, 43);
            this.ltxtStatus.Margin = new Padding(3, 4, 3, 4);
            this.ltxtStatus.Name = "ltxtStatus";
            this.ltxtStatus.Padding = new Padding(0, 0, 40, 0);
            this.ltxtStatus.Size = new Size(164, 31);
            this.ltxtStatus.TabIndex = 43;
            this.ltxtStatus.TabStop = false;
            this.ltxtStatus.Value = "";
            // 
            // ltxtClock
            // 
            this.ltxtClock.AutoSize = true;
            this.ltxtClock.Caption = "DeviceClock";
            this.ltxtClock.Dock = DockStyle.Fill;
            this.ltxtClock.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtClock.Location = new Point(173, 4);
            this.ltxtClock.Margin = new Padding(3, 4, 3, 4);
            this.ltxtClock.Name = "ltxtClock";
            this.ltxtClock.Padding = new Padding(0, 0, 40, 0);
            this.ltxtClock.Size = new Size(164, 31);
            this.ltxtClock.TabIndex = 20;
            this.ltxtClock.Value = "";
            // 
            // ltxtStartDelay
            // 
            this.ltxtStartDelay.AutoSize = true;
            this.ltxtStartDelay.Caption = "Start Delay";
            this.ltxtStartDelay.Dock = DockStyle.Fill;
            this.ltxtStartDelay.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtStartDelay.Location = new Point(343, 43);
            this.ltxtStartDelay.Margin = new Padding(3, 4, 3, 4);
            this.ltxtStartDelay.Name = "ltxtStartDelay";
            this.ltxtStartDelay.Padding = new Padding(0, 0, 40, 0);
            this.ltxtStartDelay.Size = new Size(164, 31);
            this.ltxtStartDelay.TabIndex = 44;
            this.ltxtStartDelay.TabStop = false;
            this.ltxtStartDelay.Value = "";
            // 
            // lbtTempUnit
            // 
            this.lbtTempUnit.AutoSize = true;
            this.lbtTempUnit.Caption = "Temp Unit";
            this.lbtTempUnit.Dock = DockStyle.Fill;
            this.lbtTempUnit.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbtTempUnit.Location = new Point(513, 43);
            this.lbtTempUnit.Margin = new Padding(3, 4, 3, 4);
            this.lbtTempUnit.Name = "lbtTempUnit";
            this.lbtTempUnit.Padding = new Padding(0, 0, 40, 0);
            this.lbtTempUnit.Size = new Size(164, 31);
            this.lbtTempUnit.TabIndex = 56;
            this.lbtTempUnit.Value = "";
            // 
            // ltxtStartTime
            // 
            this.ltxtStartTime.AutoSize = true;
            this.ltxtStartTime.Caption = "Start Time";
            this.ltxtStartTime.Dock = DockStyle.Fill;
            this.ltxtStartTime.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtStartTime.Location = new Point(3, 82);
            this.ltxtStartTime.Margin = new Padding(3, 4, 3, 4);
            this.ltxtStartTime.Name = "ltxtStartTime";
            this.ltxtStartTime.Padding = new Padding(0, 0, 40, 0);
            this.ltxtStartTime.Size = new Size(164, 31);
            this.ltxtStartTime.TabIndex = 48;
            this.ltxtStartTime.TabStop = false;
            this.ltxtStartTime.Value = "";
            // 
            // ltxtExceptedStopTime
            // 
            this.ltxtExceptedStopTime.AutoSize = true;
            this.ltxtExceptedStopTime.Caption = "Excepted Stop Time";
            this.ltxtExceptedStopTime.Dock = DockStyle.Fill;
            this.ltxtExceptedStopTime.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtExceptedStopTime.Location = new Point(173, 82);
            this.ltxtExceptedStopTime.Margin = new Padding(3, 4, 3, 4);
            this.ltxtExceptedStopTime.Name = "ltxtExceptedStopTime";
            this.ltxtExceptedStopTime.Padding = new Padding(0, 0, 40, 0);
            this.ltxtExceptedStopTime.Size = new Size(164, 31);
            this.ltxtExceptedStopTime.TabIndex = 50;
            this.ltxtExceptedStopTime.TabStop = false;
            this.ltxtExceptedStopTime.Value = "";
            // 
            // ltxtElapsedTime
            // 
            this.ltxtElapsedTime.AutoSize = true;
            this.ltxtElapsedTime.Caption = "Elapsed Time";
            this.ltxtElapsedTime.Dock = DockStyle.Fill;
            this.ltxtElapsedTime.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtElapsedTime.Location = new Point(343, 82);
            this.ltxtElapsedTime.Margin = new Padding(3, 4, 3, 4);
            this.ltxtElapsedTime.Name = "ltxtElapsedTime";
            this.ltxtElapsedTime.Padding = new Padding(0, 0, 40, 0);
            this.ltxtElapsedTime.Size = new Size(164, 31);
            this.ltxtElapsedTime.TabIndex = 51;
            this.ltxtElapsedTime.TabStop = false;
            this.ltxtElapsedTime.Value = "";
            // 
            // ltxtStopByButton
            // 
            this.ltxtStopByButton.AutoSize = true;
            this.ltxtStopByButton.Caption = "Stop By Button";
            this.ltxtStopByButton.Dock = DockStyle.Fill;
            this.ltxtStopByButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtStopByButton.Location = new Point(3, 121);
            this.ltxtStopByButton.Margin = new Padding(3, 4, 3, 4);
            this.ltxtStopByButton.Name = "ltxtStopByButton";
            this.ltxtStopByButton.Padding = new Padding(0, 0, 40, 0);
            this.ltxtStopByButton.Size = new Size(164, 33);
            this.ltxtStopByButton.TabIndex = 47;
            this.ltxtStopByButton.TabStop = false;
            this.ltxtStopByButton.Value = "";
            // 
            // ltxtKeyTone
            // 
            this.ltxtKeyTone.AutoSize = true;
            this.ltxtKeyTone.Caption = "Key Tone";
            this.ltxtKeyTone.Dock = DockStyle.Fill;
            this.ltxtKeyTone.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtKeyTone.Location = new Point(173, 121);
            this.ltxtKeyTone.Margin = new Padding(3, 4, 3, 4);
            this.ltxtKeyTone.Name = "ltxtKeyTone";
            this.ltxtKeyTone.Padding = new Padding(0, 0, 40, 0);
            this.ltxtKeyTone.Size = new Size(164, 33);
            this.ltxtKeyTone.TabIndex = 45;
            this.ltxtKeyTone.TabStop = false;
            this.ltxtKeyTone.Value = "";
            // 
            // ltxtAlarmTone
            // 
            this.ltxtAlarmTone.AutoSize = true;
            this.ltxtAlarmTone.Caption = "Alarm Tone";
            this.ltxtAlarmTone.Dock = DockStyle.Fill;
            this.ltxtAlarmTone.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtAlarmTone.Location = new Point(343, 121);
            this.ltxtAlarmTone.Margin = new Padding(3, 4, 3, 4);
            this.ltxtAlarmTone.Name = "ltxtAlarmTone";
            this.ltxtAlarmTone.Padding = new Padding(0, 0, 40, 0);
            this.ltxtAlarmTone.Size = new Size(164, 33);
            this.ltxtAlarmTone.TabIndex = 52;
            this.ltxtAlarmTone.TabStop = false;
            this.ltxtAlarmTone.Value = "";
            // 
            // ltxtStorageMode
            // 
            this.ltxtStorageMode.AutoSize = true;
            this.ltxtStorageMode.Caption = "Storage Mode";
            this.ltxtStorageMode.Dock = DockStyle.Fill;
            this.ltxtStorageMode.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtStorageMode.Location = new Point(513, 82);
            this.ltxtStorageMode.Margin = new Padding(3, 4, 3, 4);
            this.ltxtStorageMode.Name = "ltxtStorageMode";
            this.ltxtStorageMode.Padding = new Padding(0, 0, 40, 0);
            this.ltxtStorageMode.Size = new Size(164, 31);
            this.ltxtStorageMode.TabIndex = 53;
            this.ltxtStorageMode.TabStop = false;
            this.ltxtStorageMode.Value = "";
            // 
            // ltxtIntervalShortend
            // 
            this.ltxtIntervalShortend.AutoSize = true;
            this.ltxtIntervalShortend.Caption = "Interval Shortend";
            this.ltxtIntervalShortend.Dock = DockStyle.Top;
            this.ltxtIntervalShortend.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtIntervalShortend.Location = new Point(683, 82);
            this.ltxtIntervalShortend.Margin = new Padding(3, 4, 3, 4);
            this.ltxtIntervalShortend.Name = "ltxtIntervalShortend";
            this.ltxtIntervalShortend.Padding = new Padding(0, 0, 41, 0);
            this.ltxtIntervalShortend.Size = new Size(166, 31);
            this.ltxtIntervalShortend.TabIndex = 54;
            this.ltxtIntervalShortend.TabStop = false;
            this.ltxtIntervalShortend.Value = "";
            // 
            // ltxtTotalMemory
            // 
            this.ltxtTotalMemory.AutoSize = true;
            this.ltxtTotalMemory.Caption = "Total Memory";
            this.ltxtTotalMemory.Dock = DockStyle.Fill;
            this.ltxtTotalMemory.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtTotalMemory.Location = new Point(513, 121);
            this.ltxtTotalMemory.Margin = new Padding(3, 4, 3, 4);
            this.ltxtTotalMemory.Name = "ltxtTotalMemory";
            this.ltxtTotalMemory.Padding = new Padding(0, 0, 40, 0);
            this.ltxtTotalMemory.Size = new Size(164, 33);
            this.ltxtTotalMemory.TabIndex = 49;
            this.ltxtTotalMemory.TabStop = false;
            this.ltxtTotalMemory.Value = "";
            // 
            // ltxtCapacity
            // 
            this.ltxtCapacity.AutoSize = true;
            this.ltxtCapacity.Caption = "Capacity";
            this.ltxtCapacity.Dock = DockStyle.Fill;
            this.ltxtCapacity.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ltxtCapacity.Location = new Point(3, 4);
            this.ltxtCapacity.Margin = new Padding(3, 4, 3, 4);
            this.ltxtCapacity.Name = "ltxtCapacity";
            this.ltxtCapacity.Padding = new Padding(0, 0, 40, 0);
            this.ltxtCapacity.Size = new Size(163, 34);
            this.ltxtCapacity.TabIndex = 80;
            this.ltxtCapacity.TabStop = false;
            this.ltxtCapacity.Value = "";
            // 
            // Base
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(988, 592);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lbFormateTip);
            this.Controls.Add(this.btnQuickFormat);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnStop);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Base";
            this.Text = "Params Summary";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.Base_Load);
            this.tlpnlAlarm.ResumeLayout(false);
            this.tlpnlAlarm.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tlpDeviceInfo.ResumeLayout(false);
            this.tlpDeviceInfo.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tlpLoggerSummary.ResumeLayout(false);
            this.tlpLoggerSummary.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        private Label lblDeviceInfo;
        private Label lblAlarmSettings;
        /// <summary>
        /// Enabled at design time with a 1000 ms interval, driving timer1_Tick once per second.
        /// </summary>
        private Timer timer1;
        private System.IO.Ports.SerialPort serialPort1;
        private TableLayoutPanel tlpnlAlarm;
        private Label lbAlarmZone;
        private Label lbUnit;
        private Label lbH1;
        private Label lblLimtUpT1;
        private Label lbSZT;
        private Label lblSz;
        private Label lbL1;
        private Label lblLimtDownT1;
        private Label lbHH;
        private Label lblLimtUPHumi;
        private Label lbSZH;
        private Label lbSZHumi;
        private Label lbHL;
        private Label lblLimtDownHumi;
        private Label lblAlarmStatus;
        private Label lblAlarmStatusUpT1;
        private Label lblAlarmStatusDownT1;
        private Label lblAlarmStatusUpH;
        private Label lblAlarmStatusDownH;
        private Button btnStop;
        private GroupBox groupBox1;
        private LabelText ltxtClock;
        /// <summary>
        /// Protected, unlike the other controls, so derived forms can reach the serial number
        /// field.
        /// </summary>
        protected LabelText ltxtSerialId;
        private LabelText ltxtHardWareVersion;
        private GroupBox groupBox3;
        private TableLayoutPanel tlpLoggerSummary;
        private LabelText ltxtDataSum;
        private LabelText ltxtFirstPoint;
        private LabelText ltxtLastPoint;
        private LabelText ltxtMkt;
        private LabelText lblAlarmH;
        private LabelText lblAlarmT;
        private LabelText ltxtMaxTemp;
        private LabelText ltxtHumiAvg;
        private LabelText ltxtMinTemp;
        private LabelText ltxtHumiMin;
        private LabelText ltxtAverageTemp;
        private LabelText ltxtHumiMax;
        private LabelText ltxtDeviceType;
        private TableLayoutPanel tlpDeviceInfo;
        private LabelText ltxtInterval;
        private LabelText ltxtStatus;
        private LabelText ltxtStartDelay;
        private LabelText lbtTempUnit;
        private LabelText ltxtTotalMemory;
        private LabelText ltxtStartTime;
        private LabelText ltxtExceptedStopTime;
        private LabelText ltxtElapsedTime;
        private LabelText ltxtStopByButton;
        private LabelText ltxtKeyTone;
        private LabelText ltxtAlarmTone;
        private LabelText ltxtStorageMode;
        private LabelText ltxtIntervalShortend;
        private Panel panel1;
        private Label lblLoggerDesc;
        private TextBox tboxLoggerDescription;
        private Button btnQuickFormat;
        private Label lbAlarm;
        private Label lbFormateTip;
        private GroupBox groupBox2;
        private GroupBox groupBox4;
        private LabelText ltxtCapacity;
    }
}

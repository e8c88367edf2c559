/*
 * A settings page for a USB logging device that is embedded inside a host window rather than shown
 * on its own. The constructor builds the controls, wires their events to handlers and sets the
 * calibration step ranges for two sensors. The handlers read the shared Parameters object to
 * decide which controls are enabled, for example the humidity controls for one product family and
 * the alarm-tone interval. Changing the sampling interval recomputes the total recording span
 * shown in lbCycel. The public events let the host receive parameter and firmware data and answer
 * validation questions, and the two Func events return their answers back to this form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanroVel.Models;
using LanroVel.Consts;
using Newtonsoft.Json;
using LanroVel.Forms;
using LanroVel.Forms.Setting;
using LanroVel.Controls;
using NLog;
using NLog.Layouts;

namespace LanroVel.Forms.Setting.USB
{
    public partial class BaseOld : Form
    {
        /// <summary>
        /// The host subscribes to these events; EValidateDeviceCount and EValidateSerialNumber are
        /// Func delegates, so they return their answer to this form.
        /// </summary>
        public event Action<USBParameters, int> EShowSetParameters;
        public event Func<int> EValidateDeviceCount;
        public event Func<string, bool> EValidateSerialNumber;
        public event Action<USBParameters, byte[]> EUpdateFirmware;

        /// <summary>
        /// The handlers read this object, including product type, tone-interval availability and
        /// capacity, so it should hold the device's values before the user starts changing
        /// controls.
        /// </summary>
        public USBParameters Parameters = new USBParameters();
        private bool allowRefreshStartTime = false;
        private int provisionalInterval;
        private int provisionalCapacity;
        private DateTime initialTimingStart;
        private int loadMode = 0;

        private bool sUser = false;

        private bool formLoadComplete = false;
        private bool loadFinish = false;

        public BaseOld()
        {
            // This must run first, because every control touched below is created here.
            InitializeComponent();

            // TopLevel is false so the form can be added as a child control of another container
            // instead of opening as its own window.
            TopLevel = false;
            intervalHMS1.SelectedChanged += new EventHandler(IntervalHMS1_SelectedChanged);
            // DoubleBuffered is a protected property, so it is set through reflection. This lets
            // the alarm table, with its many child controls, repaint without flicker when rows are
            // enabled or disabled together.
            tlpAlarm.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(tlpAlarm, true, null);
            lcbxTempUnit.SelectedIndexChanged += new EventHandler(lcbxTempUnit_SelectedIndexChanged);
            lcbxTimeZone.SelectedIndexChanged += new EventHandler(lcbxTimeZone_SelectedIndexChanged);
            lcbxStartMode.SelectedIndexChanged += new EventHandler(lcbxStartMode_SelectedIndexChanged);
            lcbxProbeMode.SelectedIndexChanged += LcbxProbeMode_SelectedIndexChanged;
            rbtnInterval.CheckedChanged += new EventHandler(rbtnInterval_CheckedChanged);
            intervalHMS1.Leave += new EventHandler(IntervalHMS1_Leave);
            dtpStartDelay.ValueChanged += new EventHandler(dtpStartDelay_ValueChanged);
            lboxTravelId.InputKeyPress += new EventHandler<KeyPressEventArgs>(txtTripCode_KeyPress);
            txtTempAlarmValueH3.KeyPress += new KeyPressEventHandler(txt_KeyPress);
            txtTempAlarmValueH2.KeyPress += new KeyPressEventHandler(txt_KeyPress);
            txtTempAlarmValueH1.KeyPress += new KeyPressEventHandler(txt_KeyPress);
            txtTempAlarmValueL1.KeyPress += new KeyPressEventHandler(txt_KeyPress);
            txtTempAlarmValueL2.KeyPress += new KeyPressEventHandler(txt_KeyPress);
            txtHumiAlarmValueH1.KeyPress += new KeyPressEventHandler(txt_KeyPress);
            txtHumiAlarmValueL1.KeyPress += new KeyPressEventHandler(txt_KeyPress);
            btnExport.Click += new EventHandler(exportClick);
            button1.Click += new EventHandler(inputClick);
            cbxCycle.SelectedIndexChanged += new EventHandler(cycleSelectedValueChanged);
            chkHumiAlarmH1.CheckedChanged += new EventHandler(humiAlarmH1CheckedChanged);
            chkHumiAlarmL1.CheckedChanged += new EventHandler(humiAlarmL1CheckedChanged);
            chkPassword.CheckedChanged += new EventHandler(passwordCheckedChanged);
            chkTempAlarmH1.CheckedChanged += new EventHandler(tempAlarmH1CheckedChanged);
            chkTempAlarmH2.CheckedChanged += new EventHandler(tempAlarmH2CheckedChanged);
            chkTempAlarmH3.CheckedChanged += new EventHandler(tempAlarmH3CheckedChanged);
            chkTempAlarmL1.CheckedChanged += new EventHandler(tempAlarmL1CheckedChanged);
            chkTempAlarmL2.CheckedChanged += new EventHandler(tempAlarmL2CheckedChanged);
            panel1.SizeChanged += new EventHandler(panel1SizeChanged);
            rdbMultipleAlarm.CheckedChanged += new EventHandler(multipleAlarmCheckedChanged);
            rdbNoAlarm.CheckedChanged += new EventHandler(noAlarmCheckedChanged);
            rdbSinglAlarm.CheckedChanged += new EventHandler(singlAlarmCheckedChanged);
            txtTravelDesc.Click += new EventHandler(travelDescClick);
            txtTravelDesc.Leave += new EventHandler(travelDescLeave);
            txtTravelDesc.KeyPress += new KeyPressEventHandler(travelDescKeyPress);
            // With shortcuts disabled, the text box has no paste shortcut or context menu, so text
            // only arrives through typed keys that pass through travelDescKeyPress.
            txtTravelDesc.ShortcutsEnabled = false;
            lcbxAlarmTone.SelectedIndexChanged += LcbxAlarmTone_SelectedIndexChanged;

            // Sensor 1 calibration runs from -5 to 5 in steps of 0.1, which gives 101 possible
            // values.
            ludRegulateSensor1.CalibrationRangMax = 5;
            ludRegulateSensor1.CalibrationRangMin = -5;
            ludRegulateSensor1.CalibrationIncrement = 0.1M;

            // Sensor 2 calibration uses a wider range, -20 to 20, in whole steps of 1.
            ludRegulateSensor2.CalibrationRangMax = 20;
            ludRegulateSensor2.CalibrationRangMin = -20;
            ludRegulateSensor2.CalibrationIncrement = 1;
        }

        /// <summary>
        /// This only has an effect for products where IsGSP8AProduct is true; for others the probe
        /// selection changes nothing here. Selected index 1 is taken as a probe that also measures
        /// humidity, which enables the second sensor's calibration. When an alarm mode other than
        /// "no alarm" is active, a probe without humidity clears both humidity alarm checkboxes and
        /// disables every control in table rows 7 and 8. In no-alarm mode the row state is left
        /// untouched.
        /// </summary>
        private void LcbxProbeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Parameters.IsGSP8AProduct())
            {
                bool _hasHum = lcbxProbeMode.SelectedIndex == 1;
                ludRegulateSensor2.Enabled = _hasHum;
                if (!rdbNoAlarm.Checked)
                {
                    if (!_hasHum)
                    {
                        chkHumiAlarmH1.Checked = false;
                        chkHumiAlarmL1.Checked = false;
                    }
                    foreach (Control c in tlpAlarm.Controls)
                    {
                        int r = tlpAlarm.GetRow(c);
                        // Rows are matched by their position in tlpAlarm, so moving controls in
                        // the table layout would change which controls this toggles.
                        if (r == 7 || r == 8)
                        {
                            c.Enabled = _hasHum;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The interval selector is usable only when a tone is chosen (index 0 is excluded) and the
        /// device parameters allow a tone interval; otherwise it is disabled.
        /// </summary>
        private void LcbxAlarmTone_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lcbxAlarmTone.SelectedIndex != 0 && Parameters.AlarmToneInervalAvailable)
            {
                lcbxAlarmToneInterval.Enabled = true;
            }
            else
            {
                lcbxAlarmToneInterval.Enabled = false;
            }
        }

        private void IntervalHMS1_SelectedChanged(object sender, EventArgs e)
        {
            calcIntervalToDays();
        }

        /// <summary>
        /// The displayed span is the interval multiplied by one less than the device's maximum
        /// capacity, since that many records are separated by capacity − 1 intervals. For example,
        /// an interval of 10 seconds and a capacity of 16000 gives 10 × 15999 = 159990 seconds,
        /// which Public.TimeToString turns into text. Both factors are widened to long so the
        /// product does not overflow int for long intervals on large capacities.
        /// </summary>
        private void calcIntervalToDays()
        {
            // A zero interval is replaced with 10 before the calculation, so the span is never
            // shown as zero and the control itself is corrected.
            if (intervalHMS1.Value == 0) intervalHMS1.Value = 10;
            long _interval = intervalHMS1.Value;
            long _capacity = Parameters.DevicerCapacityMax - 1;

            long _seconds = _interval * _capacity;

            lbCycel.Text = Public.TimeToString(_seconds, false);
        }

        /// <summary>
        /// The alarm value heading takes the name of the first sensor from Public.Sensor1Name.
        /// </summary>
        private void init()
        {
            lbAlarmValue.Text = Public.Sensor1Name;
        }

        private Label lbCycle;
        private Panel panelBase;
        private SplitContainer sptcBase;
        protected Button button1;
        protected Button btnExport;
        protected Button btnSave;
        private SplitContainer spcPar;
        private LabelComboBox lcbxLanguage;
        private Label label3;
        private LabelTextBoxSerial lboxSerialId;
        private Panel panel1;
        private RadioButton rbtnInterval;
        private Label lbCycel;
        private RadioButton rbtnCycle;
        private Label label2;
        private IntervalHMS intervalHMS1;
        private ComboBox cbxCycle;
        private LabelTextBox lboxTravelId;
        private Panel panel2;
        private TextBox txtTravelDesc;
        private Label lblTravelDesc;
        private LabelComboBox lcbxStartMode;
        private Panel panel4;
        private DateTimePicker dtpStartDelay;
        private Label lblStartDelay;
        private LabelComboBox lcbxRepeatedly;
        private LabelComboBox lcbxTemporaryPdf;
        private LabelComboBox lcbxTimeZone;
        private Panel panel3;
        private DateTimePicker dtpTimingStart;
        private Label lblStartTime;
        private Panel panel7;
        private TextBox txtPassword;
        private CheckBox chkPassword;
        private Label lblPassword;
        private CheckBox chkCSV;
        private Label lbCSV;
        private LabelComboBox lcbxPauseAllow;
        private LabelComboBox lcbxAllowCycle;
        private Panel pnlStopMode;
        private CheckBox chkStopBySoftware;
        private Label label5;
        private CheckBox chkStopByButton;
        /// <summary>
        /// Child controls of this table are located by their row index in
        /// LcbxProbeMode_SelectedIndexChanged, so the row order matters.
        /// </summary>
        private TableLayoutPanel tlpAlarm;
        private RadioButton rdbMultipleAlarm;
        private RadioButton rdbSinglAlarm;
        private RadioButton rdbNoAlarm;
        private CheckBox chkTempAlarmL2;
        private CheckBox chkTempAlarmL1;
        private CheckBox chkTempAlarmH1;
        private CheckBox chkTempAlarmH2;
        private CheckBox chkTempAlarmH3;
        private Label label9;
        private TextBox txtTempAlarmValueL2;
        private TextBox txtTempAlarmValueL1;
        private TextBox txtTempAlarmValueH1;
        private TextBox txtTempAlarmValueH2;
        private TextBox txtTempAlarmValueH3;
        private ComboBox cbxTempAlarmL2;
        private ComboBox cbxTempAlarmL1;
        private ComboBox cbxTempAlarmH1;
        private ComboBox cbxTempAlarmH2;
        private ComboBox cbxTempAlarmH3;
        private AlarmDelayBoxHms adbTempAlarmDelayL2;
        private AlarmDelayBoxHms adbTempAlarmDelayL1;
        private AlarmDelayBoxHms adbTempAlarmDelayH1;
        private AlarmDelayBoxHms adbTempAlarmDelayH2;
        private AlarmDelayBoxHms adbTempAlarmDelayH3;
        private Label lbAlarmValue;
        private Label label7;
        private Label label6;
        private CheckBox chkHumiAlarmH1;
        private CheckBox chkHumiAlarmL1;
        private TextBox txtHumiAlarmValueH1;
        private TextBox txtHumiAlarmValueL1;
        private ComboBox cbxHumiAlarmH1;
        private ComboBox cbxHumiAlarmL1;
        private AlarmDelayBoxHms adbHumiAlarmDelayH1;
        private AlarmDelayBoxHms adbHumiAlarmDelayL1;
        private TextBox textBox1;
        private LabelComboBox lcbxProbeMode;
        private LabelComboBox lcbxTempUnit;
        /// <summary>
        /// The two calibration controls get their ranges and increments in the constructor rather
        /// than where they are created.
        /// </summary>
        private labelUpDown ludRegulateSensor1;
        private labelUpDown ludRegulateSensor2;
        private lableProcessBar lableProcessBar1;
        private LabelComboBox lcbxIllumination;
        private Panel pnlDeviceName;
        private TextBox txtDeviceName;
        private Label lbDeviceName;
        private LabelComboBox lcbxAlarmTone;
        private LabelComboBox lcbxKeyTone;
        private LabelComboBox lcbxAlarmToneInterval;
        private LabelComboBox lcbxLight;
        private LabelComboBox lcbxShortended;
        private LabelComboBox lcbxDisplayTime;
        private TableLayoutPanel tlpPar;
        private LabelComboBox lcbxLEDFlashing;
        private LabelComboBox lcbxMarkFuncSw;
        private Panel panel5;
        private CheckBox chkUsbStop;

        /// <summary>
        /// This container collects components created by InitializeComponent so they can be
        /// released together when the form is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}

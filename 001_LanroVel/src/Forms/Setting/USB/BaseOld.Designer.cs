using System.Drawing;
using System.Windows.Forms;
using LanroVel.Controls;

namespace LanroVel.Forms.Setting.USB
{
    partial class BaseOld
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// 左侧：设备信息与记录设置；右侧：功能选项、停止模式、密码与报警设置；底部：保存参数、导出模板、插入模板
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelBase = new Panel();
            this.sptcBase = new SplitContainer();
            this.spcPar = new SplitContainer();
            this.button1 = new Button();
            this.btnExport = new Button();
            this.btnSave = new Button();
            this.btnStop = new Button();
            this.label3 = new Label();
            this.lboxSerialId = new LabelTextBoxSerial();
            this.lableProcessBar1 = new lableProcessBar();
            this.pnlDeviceName = new Panel();
            this.lbDeviceName = new Label();
            this.txtDeviceName = new TextBox();
            this.lboxTravelId = new LabelTextBox();
            this.panel2 = new Panel();
            this.lblTravelDesc = new Label();
            this.txtTravelDesc = new TextBox();
            this.panel1 = new Panel();
            this.rbtnInterval = new RadioButton();
            this.intervalHMS1 = new IntervalHMS();
            this.lbCycel = new Label();
            this.lbCycle = new Label();
            this.rbtnCycle = new RadioButton();
            this.cbxCycle = new ComboBox();
            this.label2 = new Label();
            this.lcbxStartMode = new LabelComboBox();
            this.panel4 = new Panel();
            this.lblStartDelay = new Label();
            this.dtpStartDelay = new DateTimePicker();
            this.panel3 = new Panel();
            this.lblStartTime = new Label();
            this.dtpTimingStart = new DateTimePicker();
            this.lcbxTimeZone = new LabelComboBox();
            this.lcbxTempUnit = new LabelComboBox();
            this.lcbxProbeMode = new LabelComboBox();
            this.ludRegulateSensor1 = new labelUpDown();
            this.ludRegulateSensor2 = new labelUpDown();
            this.panel5 = new Panel();
            this.tlpPar = new TableLayoutPanel();
            this.lcbxLanguage = new LabelComboBox();
            this.lcbxRepeatedly = new LabelComboBox();
            this.lcbxTemporaryPdf = new LabelComboBox();
            this.lcbxPauseAllow = new LabelComboBox();
            this.lcbxAllowCycle = new LabelComboBox();
            this.lcbxIllumination = new LabelComboBox();
            this.lcbxAlarmTone = new LabelComboBox();
            this.lcbxAlarmToneInterval = new LabelComboBox();
            this.lcbxKeyTone = new LabelComboBox();
            this.lcbxLight = new LabelComboBox();
            this.lcbxShortended = new LabelComboBox();
            this.lcbxDisplayTime = new LabelComboBox();
            this.lcbxLEDFlashing = new LabelComboBox();
            this.lcbxMarkFuncSw = new LabelComboBox();
            this.panel7 = new Panel();
            this.lblPassword = new Label();
            this.chkPassword = new CheckBox();
            this.txtPassword = new TextBox();
            this.lbCSV = new Label();
            this.chkCSV = new CheckBox();
            this.pnlStopMode = new Panel();
            this.label5 = new Label();
            this.chkStopByButton = new CheckBox();
            this.chkStopBySoftware = new CheckBox();
            this.chkUsbStop = new CheckBox();
            this.tlpAlarm = new TableLayoutPanel();
            this.rdbNoAlarm = new RadioButton();
            this.rdbSinglAlarm = new RadioButton();
            this.rdbMultipleAlarm = new RadioButton();
            this.label9 = new Label();
            this.lbAlarmValue = new Label();
            this.label7 = new Label();
            this.label6 = new Label();
            this.chkTempAlarmH3 = new CheckBox();
            this.chkTempAlarmH2 = new CheckBox();
            this.chkTempAlarmH1 = new CheckBox();
            this.chkTempAlarmL1 = new CheckBox();
            this.chkTempAlarmL2 = new CheckBox();
            this.chkHumiAlarmH1 = new CheckBox();
            this.chkHumiAlarmL1 = new CheckBox();
            this.txtTempAlarmValueH3 = new TextBox();
            this.txtTempAlarmValueH2 = new TextBox();
            this.txtTempAlarmValueH1 = new TextBox();
            this.txtTempAlarmValueL1 = new TextBox();
            this.txtTempAlarmValueL2 = new TextBox();
            this.txtHumiAlarmValueH1 = new TextBox();
            this.txtHumiAlarmValueL1 = new TextBox();
            this.cbxTempAlarmH3 = new ComboBox();
            this.cbxTempAlarmH2 = new ComboBox();
            this.cbxTempAlarmH1 = new ComboBox();
            this.cbxTempAlarmL1 = new ComboBox();
            this.cbxTempAlarmL2 = new ComboBox();
            this.cbxHumiAlarmH1 = new ComboBox();
            this.cbxHumiAlarmL1 = new ComboBox();
            this.adbTempAlarmDelayH3 = new AlarmDelayBoxHms();
            this.adbTempAlarmDelayH2 = new AlarmDelayBoxHms();
            this.adbTempAlarmDelayH1 = new AlarmDelayBoxHms();
            this.adbTempAlarmDelayL1 = new AlarmDelayBoxHms();
            this.adbTempAlarmDelayL2 = new AlarmDelayBoxHms();
            this.adbHumiAlarmDelayH1 = new AlarmDelayBoxHms();
            this.adbHumiAlarmDelayL1 = new AlarmDelayBoxHms();
            this.textBox1 = new TextBox();
            this.panelBase.SuspendLayout();
            this.sptcBase.Panel1.SuspendLayout();
            this.sptcBase.Panel2.SuspendLayout();
            this.sptcBase.SuspendLayout();
            this.spcPar.Panel1.SuspendLayout();
            this.spcPar.Panel2.SuspendLayout();
            this.spcPar.SuspendLayout();
            this.tlpAlarm.SuspendLayout();
            this.tlpPar.SuspendLayout();
            this.SuspendLayout();
            //
            // panelBase / sptcBase：参数区在上，按钮在下
            //
            this.panelBase.Dock = DockStyle.Fill;
            this.panelBase.Controls.Add(this.sptcBase);
            this.sptcBase.Dock = DockStyle.Fill;
            this.sptcBase.Orientation = Orientation.Horizontal;
            this.sptcBase.FixedPanel = FixedPanel.Panel2;
            this.sptcBase.IsSplitterFixed = true;
            this.sptcBase.Size = new Size(1000, 700);
            this.sptcBase.SplitterDistance = 640;
            this.sptcBase.Panel1.Controls.Add(this.spcPar);
            this.sptcBase.Panel2.Controls.Add(this.button1);
            this.sptcBase.Panel2.Controls.Add(this.btnExport);
            this.sptcBase.Panel2.Controls.Add(this.btnSave);
            this.sptcBase.Panel2.Controls.Add(this.btnStop);
            this.btnSave.Location = new Point(20, 12);
            this.btnSave.Size = new Size(130, 32);
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnExport.Location = new Point(170, 12);
            this.btnExport.Size = new Size(130, 32);
            this.btnExport.Name = "btnExport";
            this.button1.Location = new Point(320, 12);
            this.button1.Size = new Size(130, 32);
            this.button1.Name = "button1";
            this.btnStop.Location = new Point(470, 12);
            this.btnStop.Size = new Size(130, 32);
            this.btnStop.Name = "btnStop";
            this.btnStop.Text = T._("停止记录");
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            //
            // spcPar：左侧设备信息与记录设置，右侧功能与报警
            //
            this.spcPar.Dock = DockStyle.Fill;
            this.spcPar.SplitterDistance = 350;
            this.spcPar.Panel1.AutoScroll = true;
            this.spcPar.Panel1.Padding = new Padding(10, 5, 10, 5);
            Control[] left = new Control[]
            {
                this.label3, this.lboxSerialId, this.lableProcessBar1, this.pnlDeviceName, this.lboxTravelId, this.panel2,
                this.panel1, this.lcbxStartMode, this.panel4, this.panel3, this.lcbxTimeZone, this.lcbxTempUnit,
                this.lcbxProbeMode, this.ludRegulateSensor1, this.ludRegulateSensor2
            };
            for (int i = left.Length - 1; i >= 0; i--)
            {
                left[i].Dock = DockStyle.Top;
                this.spcPar.Panel1.Controls.Add(left[i]);
            }
            this.label3.Height = 28;
            this.label3.Font = new Font(this.label3.Font, FontStyle.Bold);
            this.pnlDeviceName.Height = 50;
            this.pnlDeviceName.Controls.Add(this.txtDeviceName);
            this.pnlDeviceName.Controls.Add(this.lbDeviceName);
            this.lbDeviceName.Location = new Point(0, 3);
            this.lbDeviceName.AutoSize = true;
            this.txtDeviceName.Location = new Point(0, 24);
            this.txtDeviceName.Width = 300;
            this.txtDeviceName.TextChanged += new System.EventHandler(this.txtDeviceName_TextChanged);
            this.panel2.Height = 80;
            this.panel2.Controls.Add(this.txtTravelDesc);
            this.panel2.Controls.Add(this.lblTravelDesc);
            this.lblTravelDesc.Location = new Point(0, 3);
            this.lblTravelDesc.AutoSize = true;
            this.txtTravelDesc.Location = new Point(0, 24);
            this.txtTravelDesc.Size = new Size(300, 50);
            this.txtTravelDesc.Multiline = true;
            this.txtTravelDesc.MaxLength = 100;
            this.panel1.Height = 64;
            this.panel1.Controls.AddRange(new Control[] { this.rbtnInterval, this.intervalHMS1, this.lbCycel, this.lbCycle, this.rbtnCycle, this.cbxCycle, this.label2 });
            this.rbtnInterval.Location = new Point(0, 3);
            this.rbtnInterval.AutoSize = true;
            this.rbtnInterval.Checked = true;
            this.intervalHMS1.Location = new Point(0, 28);
            this.intervalHMS1.Size = new Size(165, 30);
            this.rbtnCycle.Location = new Point(175, 3);
            this.rbtnCycle.AutoSize = true;
            this.lbCycel.Location = new Point(175, 32);
            this.lbCycel.AutoSize = true;
            this.lbCycle.Visible = false;
            this.cbxCycle.Location = new Point(175, 28);
            this.cbxCycle.Width = 80;
            this.cbxCycle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxCycle.Visible = false;
            this.label2.Location = new Point(260, 32);
            this.label2.AutoSize = true;
            this.label2.Text = "days";
            this.label2.Visible = false;
            this.panel4.Height = 50;
            this.panel4.Controls.Add(this.dtpStartDelay);
            this.panel4.Controls.Add(this.lblStartDelay);
            this.lblStartDelay.Location = new Point(0, 3);
            this.lblStartDelay.AutoSize = true;
            this.dtpStartDelay.Location = new Point(0, 24);
            this.dtpStartDelay.Width = 120;
            this.dtpStartDelay.Format = DateTimePickerFormat.Custom;
            this.dtpStartDelay.CustomFormat = "HH:mm";
            this.dtpStartDelay.ShowUpDown = true;
            this.panel3.Height = 50;
            this.panel3.Controls.Add(this.dtpTimingStart);
            this.panel3.Controls.Add(this.lblStartTime);
            this.lblStartTime.Location = new Point(0, 3);
            this.lblStartTime.AutoSize = true;
            this.dtpTimingStart.Location = new Point(0, 24);
            this.dtpTimingStart.Width = 200;
            this.dtpTimingStart.ShowUpDown = true;
            //
            // 右侧：功能选项（tlpPar）、密码与 CSV（panel7）、停止模式（pnlStopMode）、报警（tlpAlarm）
            //
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.AutoScroll = true;
            this.panel5.Padding = new Padding(10, 5, 10, 5);
            this.spcPar.Panel2.Controls.Add(this.panel5);
            this.panel5.Controls.Add(this.tlpAlarm);
            this.panel5.Controls.Add(this.pnlStopMode);
            this.panel5.Controls.Add(this.panel7);
            this.panel5.Controls.Add(this.tlpPar);
            this.tlpPar.Dock = DockStyle.Top;
            this.tlpPar.ColumnCount = 3;
            this.tlpPar.AutoSize = true;
            for (int i = 0; i < 3; i++)
            {
                this.tlpPar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
            }
            Control[] options = new Control[]
            {
                this.lcbxLanguage, this.lcbxRepeatedly, this.lcbxTemporaryPdf, this.lcbxPauseAllow, this.lcbxAllowCycle,
                this.lcbxIllumination, this.lcbxAlarmTone, this.lcbxAlarmToneInterval, this.lcbxKeyTone, this.lcbxLight,
                this.lcbxShortended, this.lcbxDisplayTime, this.lcbxLEDFlashing, this.lcbxMarkFuncSw
            };
            for (int i = 0; i < options.Length; i++)
            {
                options[i].Dock = DockStyle.Fill;
                options[i].Margin = new Padding(3, 0, 10, 3);
                this.tlpPar.Controls.Add(options[i], i % 3, i / 3);
            }
            this.tlpPar.Paint += new PaintEventHandler(this.tlpPar_Paint);
            this.panel7.Dock = DockStyle.Top;
            this.panel7.Height = 34;
            this.panel7.Controls.AddRange(new Control[] { this.lblPassword, this.chkPassword, this.txtPassword, this.lbCSV, this.chkCSV });
            this.lblPassword.Location = new Point(3, 9);
            this.lblPassword.AutoSize = true;
            this.chkPassword.Location = new Point(110, 7);
            this.chkPassword.AutoSize = true;
            this.txtPassword.Location = new Point(135, 5);
            this.txtPassword.Width = 100;
            this.txtPassword.MaxLength = 6;
            this.txtPassword.KeyPress += new KeyPressEventHandler(this.txtPassword_KeyPress);
            this.txtPassword.Click += new System.EventHandler(this.txtPassword_Click);
            this.lbCSV.Location = new Point(270, 9);
            this.lbCSV.AutoSize = true;
            this.chkCSV.Location = new Point(310, 7);
            this.chkCSV.AutoSize = true;
            this.pnlStopMode.Dock = DockStyle.Top;
            this.pnlStopMode.Height = 34;
            this.pnlStopMode.Controls.AddRange(new Control[] { this.label5, this.chkStopByButton, this.chkStopBySoftware, this.chkUsbStop });
            this.label5.Location = new Point(3, 9);
            this.label5.AutoSize = true;
            this.chkStopByButton.Location = new Point(110, 7);
            this.chkStopByButton.Width = 90;
            this.chkStopBySoftware.Location = new Point(200, 7);
            this.chkStopBySoftware.Width = 90;
            this.chkUsbStop.Location = new Point(290, 7);
            this.chkUsbStop.Width = 90;
            this.pnlStopMode.SizeChanged += new System.EventHandler(this.pnlStopMode_SizeChanged);
            //
            // tlpAlarm：第 0 行报警方式，第 1 行标题，第 2-6 行温度 H3 H2 H1 L1 L2，第 7、8 行湿度 H1 L1
            //
            this.tlpAlarm.Dock = DockStyle.Top;
            this.tlpAlarm.ColumnCount = 4;
            this.tlpAlarm.RowCount = 9;
            this.tlpAlarm.AutoSize = true;
            this.tlpAlarm.Padding = new Padding(0, 10, 0, 0);
            this.tlpAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.tlpAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tlpAlarm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.tlpAlarm.Controls.Add(this.rdbNoAlarm, 0, 0);
            this.tlpAlarm.Controls.Add(this.rdbSinglAlarm, 1, 0);
            this.tlpAlarm.Controls.Add(this.rdbMultipleAlarm, 2, 0);
            this.tlpAlarm.Controls.Add(this.label9, 0, 1);
            this.tlpAlarm.Controls.Add(this.lbAlarmValue, 1, 1);
            this.tlpAlarm.Controls.Add(this.label7, 2, 1);
            this.tlpAlarm.Controls.Add(this.label6, 3, 1);
            CheckBox[] chks = { this.chkTempAlarmH3, this.chkTempAlarmH2, this.chkTempAlarmH1, this.chkTempAlarmL1, this.chkTempAlarmL2, this.chkHumiAlarmH1, this.chkHumiAlarmL1 };
            TextBox[] txts = { this.txtTempAlarmValueH3, this.txtTempAlarmValueH2, this.txtTempAlarmValueH1, this.txtTempAlarmValueL1, this.txtTempAlarmValueL2, this.txtHumiAlarmValueH1, this.txtHumiAlarmValueL1 };
            ComboBox[] cbxs = { this.cbxTempAlarmH3, this.cbxTempAlarmH2, this.cbxTempAlarmH1, this.cbxTempAlarmL1, this.cbxTempAlarmL2, this.cbxHumiAlarmH1, this.cbxHumiAlarmL1 };
            AlarmDelayBoxHms[] adbs = { this.adbTempAlarmDelayH3, this.adbTempAlarmDelayH2, this.adbTempAlarmDelayH1, this.adbTempAlarmDelayL1, this.adbTempAlarmDelayL2, this.adbHumiAlarmDelayH1, this.adbHumiAlarmDelayL1 };
            for (int i = 0; i < chks.Length; i++)
            {
                chks[i].AutoSize = true;
                chks[i].Anchor = AnchorStyles.Left;
                txts[i].Width = 80;
                txts[i].Enabled = false;
                cbxs[i].Width = 90;
                cbxs[i].DropDownStyle = ComboBoxStyle.DropDownList;
                cbxs[i].Enabled = false;
                adbs[i].Size = new Size(170, 30);
                adbs[i].Enabled = false;
                this.tlpAlarm.Controls.Add(chks[i], 0, i + 2);
                this.tlpAlarm.Controls.Add(txts[i], 1, i + 2);
                this.tlpAlarm.Controls.Add(cbxs[i], 2, i + 2);
                this.tlpAlarm.Controls.Add(adbs[i], 3, i + 2);
            }
            this.rdbNoAlarm.AutoSize = true;
            this.rdbSinglAlarm.AutoSize = true;
            this.rdbMultipleAlarm.AutoSize = true;
            this.label9.AutoSize = true;
            this.lbAlarmValue.AutoSize = true;
            this.label7.AutoSize = true;
            this.label6.AutoSize = true;
            this.txtTempAlarmValueL1.TextChanged += new System.EventHandler(this.txtTempAlarmValueL1_TextChanged);
            this.tlpAlarm.Paint += new PaintEventHandler(this.tlpAlarm_Paint);
            this.textBox1.Visible = false;
            this.panel5.Controls.Add(this.textBox1);
            //
            // BaseOld
            //
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1000, 700);
            this.Controls.Add(this.panelBase);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "BaseOld";
            this.Text = "BaseOld";
            this.Load += new System.EventHandler(this.Base_Load);
            this.FormClosed += new FormClosedEventHandler(this.BaseOld_FormClosed);
            this.tlpPar.ResumeLayout(false);
            this.tlpAlarm.ResumeLayout(false);
            this.spcPar.Panel1.ResumeLayout(false);
            this.spcPar.Panel2.ResumeLayout(false);
            this.spcPar.ResumeLayout(false);
            this.sptcBase.Panel1.ResumeLayout(false);
            this.sptcBase.Panel2.ResumeLayout(false);
            this.sptcBase.ResumeLayout(false);
            this.panelBase.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

namespace LanroVel.Controls2
{
    public partial class ECurve : System.Windows.Forms.UserControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ECurve));
            this.pic_XCompress = new System.Windows.Forms.PictureBox();
            this.plButtom = new System.Windows.Forms.Panel();
            this.chkShowLimitLines = new System.Windows.Forms.CheckBox();
            this.flpnlSensorType = new System.Windows.Forms.FlowLayoutPanel();
            this.rdbtTemp = new Belsavia.UI.WinForm.Controls.ERadioButtonEx();
            this.rdbtHumi = new Belsavia.UI.WinForm.Controls.ERadioButtonEx();
            this.rdbtTAndH = new Belsavia.UI.WinForm.Controls.ERadioButtonEx();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlGraph = new System.Windows.Forms.Panel();
            this.flpLegend = new System.Windows.Forms.Panel();
            this.picGraph = new System.Windows.Forms.PictureBox();
            this.pnl_CurveColour = new System.Windows.Forms.Panel();
            this.chkMark = new System.Windows.Forms.CheckBox();
            this.picExportJpg = new System.Windows.Forms.PictureBox();
            this.pic_XStretch = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timRefresh = new System.Windows.Forms.Timer(this.components);
            this.tlpMaster = new System.Windows.Forms.TableLayoutPanel();
            this.plTop = new System.Windows.Forms.Panel();
            this.flpnlItems = new System.Windows.Forms.FlowLayoutPanel();
            this.pic_Largen = new System.Windows.Forms.PictureBox();
            this.pic_Diminish = new System.Windows.Forms.PictureBox();
            this.pic_Restore = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rdbtTime = new Belsavia.UI.WinForm.Controls.ERadioButtonEx();
            this.rdbtID = new Belsavia.UI.WinForm.Controls.ERadioButtonEx();
            this.picThreshold = new System.Windows.Forms.PictureBox();
            this.flpCurve = new System.Windows.Forms.FlowLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tsProbeMode = new System.Windows.Forms.ToolStripTextBox();
            this.tsTemp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsHumi = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTAndH = new System.Windows.Forms.ToolStripMenuItem();
            this.tslShowLimitLines = new System.Windows.Forms.ToolStripSeparator();
            this.tsShowLimitLines = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsDisplayLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tlpRightButtons = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pic_XCompress)).BeginInit();
            this.plButtom.SuspendLayout();
            this.flpnlSensorType.SuspendLayout();
            this.pnlGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExportJpg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_XStretch)).BeginInit();
            this.tlpMaster.SuspendLayout();
            this.plTop.SuspendLayout();
            this.flpnlItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Largen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Diminish)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Restore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picThreshold)).BeginInit();
            this.cmsItems.SuspendLayout();
            this.tlpRightButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pic_XCompress
            // 
            this.pic_XCompress.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pic_XCompress.Image = ((System.Drawing.Image)(resources.GetObject("pic_XCompress.Image")));
            this.pic_XCompress.Location = new System.Drawing.Point(47, 4);
            this.pic_XCompress.Margin = new System.Windows.Forms.Padding(10, 4, 3, 3);
            this.pic_XCompress.Name = "pic_XCompress";
            this.pic_XCompress.Size = new System.Drawing.Size(31, 23);
            this.pic_XCompress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_XCompress.TabIndex = 18;
            this.pic_XCompress.TabStop = false;
            this.pic_XCompress.Click += new System.EventHandler(this.pic_XCompress_Click);
            this.pic_XCompress.MouseHover += new System.EventHandler(this.pic_XCompress_MouseHover);
            // 
            // plButtom
            // 
            this.plButtom.BackColor = System.Drawing.Color.Transparent;
            this.plButtom.Controls.Add(this.chkShowLimitLines);
            this.plButtom.Controls.Add(this.flpnlSensorType);
            this.plButtom.Controls.Add(this.label1);
            this.plButtom.Location = new System.Drawing.Point(3, 242);
            this.plButtom.Margin = new System.Windows.Forms.Padding(0);
            this.plButtom.Name = "plButtom";
            this.plButtom.Size = new System.Drawing.Size(970, 28);
            this.plButtom.TabIndex = 7;
            this.plButtom.Visible = false;
            // 
            // chkShowLimitLines
            // 
            this.chkShowLimitLines.AutoSize = true;
            this.chkShowLimitLines.Font = new System.Drawing.Font("Arial", 9F);
            this.chkShowLimitLines.Location = new System.Drawing.Point(-3860, 6);
            this.chkShowLimitLines.Margin = new System.Windows.Forms.Padding(15, 14, 3, 3);
            this.chkShowLimitLines.Name = "chkShowLimitLines";
            this.chkShowLimitLines.Size = new System.Drawing.Size(86, 19);
            this.chkShowLimitLines.TabIndex = 41;
            this.chkShowLimitLines.Text = "显示报警线";
            this.chkShowLimitLines.UseVisualStyleBackColor = true;
            this.chkShowLimitLines.CheckedChanged += new System.EventHandler(this.chkShowLimitLines_CheckedChanged);
            // 
            // flpnlSensorType
            // 
            this.flpnlSensorType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.flpnlSensorType.AutoSize = true;
            this.flpnlSensorType.Controls.Add(this.rdbtTemp);
            this.flpnlSensorType.Controls.Add(this.rdbtHumi);
            this.flpnlSensorType.Controls.Add(this.rdbtTAndH);
            this.flpnlSensorType.Location = new System.Drawing.Point(-1366, 7);
            this.flpnlSensorType.Margin = new System.Windows.Forms.Padding(10, YAxisGridNumber, 3, 3);
            this.flpnlSensorType.Name = "flpnlSensorType";
            this.flpnlSensorType.Size = new System.Drawing.Size(236, 21);
            this.flpnlSensorType.TabIndex = 7;
            // 
            // rdbtTemp
            // 
            this.rdbtTemp.BackColor = System.Drawing.Color.FromArgb(240, 241, 245);
            this.rdbtTemp.ButtonSize = 14;
            this.rdbtTemp.CheckColor = System.Drawing.Color.FromArgb(97, 140, 222);
            this.rdbtTemp.Font = new System.Drawing.Font("Arial", 9F);
            this.rdbtTemp.Location = new System.Drawing.Point(0, 2);
            this.rdbtTemp.Margin = new System.Windows.Forms.Padding(0, 2, 3, 3);
            this.rdbtTemp.Name = "rdbtTemp";
            this.rdbtTemp.Size = new System.Drawing.Size(58, 16);
            this.rdbtTemp.TabIndex = 24;
            this.rdbtTemp.TabStop = true;
            this.rdbtTemp.Text = "Temp";
            this.rdbtTemp.UseVisualStyleBackColor = true;
            this.rdbtTemp.CheckedChanged += new System.EventHandler(this.rdbtTemp_CheckedChanged);
            // 
            // rdbtHumi
            // 
            this.rdbtHumi.BackColor = System.Drawing.Color.FromArgb(240, 241, 245);
            this.rdbtHumi.ButtonSize = 14;
            this.rdbtHumi.CheckColor = System.Drawing.Color.FromArgb(97, 140, 222);
            this.rdbtHumi.Font = new System.Drawing.Font("Arial", 9F);
            this.rdbtHumi.Location = new System.Drawing.Point(71, 2);
            this.rdbtHumi.Margin = new System.Windows.Forms.Padding(10, 2, 3, 3);
            this.rdbtHumi.Name = "rdbtHumi";
            this.rdbtHumi.Size = new System.Drawing.Size(55, 16);
            this.rdbtHumi.TabIndex = 25;
            this.rdbtHumi.TabStop = true;
            this.rdbtHumi.Text = "Humi";
            this.rdbtHumi.UseVisualStyleBackColor = true;
            this.rdbtHumi.CheckedChanged += new System.EventHandler(this.rdbtHumi_CheckedChanged);
            // 
            // rdbtTAndH
            // 
            this.rdbtTAndH.BackColor = System.Drawing.Color.FromArgb(240, 241, 245);
            this.rdbtTAndH.ButtonSize = 14;
            this.rdbtTAndH.CheckColor = System.Drawing.Color.FromArgb(97, 140, 222);
            this.rdbtTAndH.Font = new System.Drawing.Font("Arial", 9F);
            this.rdbtTAndH.Location = new System.Drawing.Point(139, 2);
            this.rdbtTAndH.Margin = new System.Windows.Forms.Padding(10, 2, 3, 3);
            this.rdbtTAndH.Name = "rdbtTAndH";
            this.rdbtTAndH.Size = new System.Drawing.Size(94, 16);
            this.rdbtTAndH.TabIndex = 26;
            this.rdbtTAndH.TabStop = true;
            this.rdbtTAndH.Text = "Temp+Humi";
            this.rdbtTAndH.UseVisualStyleBackColor = true;
            this.rdbtTAndH.CheckedChanged += new System.EventHandler(this.rdbtTAndH_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(-476, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(15, 14, 3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 15);
            this.label1.TabIndex = 31;
            this.label1.Text = "Probe Mode:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlGraph
            // 
            this.pnlGraph.Controls.Add(this.flpLegend);
            this.pnlGraph.Controls.Add(this.picGraph);
            this.pnlGraph.Controls.Add(this.pnl_CurveColour);
            this.pnlGraph.Controls.Add(this.plButtom);
            this.pnlGraph.Controls.Add(this.chkMark);
            this.pnlGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGraph.Location = new System.Drawing.Point(0, 40);
            this.pnlGraph.Margin = new System.Windows.Forms.Padding(0);
            this.pnlGraph.Name = "pnlGraph";
            this.pnlGraph.Size = new System.Drawing.Size(1003, 420);
            this.pnlGraph.TabIndex = 8;
            // 
            // flpLegend
            // 
            this.flpLegend.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpLegend.Location = new System.Drawing.Point(0, 0);
            this.flpLegend.Margin = new System.Windows.Forms.Padding(0);
            this.flpLegend.Name = "flpLegend";
            this.flpLegend.Size = new System.Drawing.Size(1003, 20);
            this.flpLegend.TabIndex = 38;
            this.flpLegend.SizeChanged += new System.EventHandler(this.flpLegend_SizeChanged);
            // 
            // picGraph
            // 
            this.picGraph.BackColor = System.Drawing.Color.Transparent;
            this.picGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picGraph.Location = new System.Drawing.Point(0, 0);
            this.picGraph.Margin = new System.Windows.Forms.Padding(0);
            this.picGraph.Name = "picGraph";
            this.picGraph.Size = new System.Drawing.Size(1003, 420);
            this.picGraph.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picGraph.TabIndex = 6;
            this.picGraph.TabStop = false;
            this.picGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.picGraph_Paint);
            this.picGraph.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picGraph_MouseClick);
            this.picGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picGraph_MouseDown);
            this.picGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picGraph_MouseMove);
            this.picGraph.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picGraph_MouseUp);
            // 
            // pnl_CurveColour
            // 
            this.pnl_CurveColour.BackColor = System.Drawing.Color.Transparent;
            this.pnl_CurveColour.Location = new System.Drawing.Point(3, 174);
            this.pnl_CurveColour.Name = "pnl_CurveColour";
            this.pnl_CurveColour.Size = new System.Drawing.Size(946, 25);
            this.pnl_CurveColour.TabIndex = 9;
            this.pnl_CurveColour.Visible = false;
            // 
            // chkMark
            // 
            this.chkMark.AutoSize = true;
            this.chkMark.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMark.Location = new System.Drawing.Point(-828, 82);
            this.chkMark.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.chkMark.Name = "chkMark";
            this.chkMark.Size = new System.Drawing.Size(52, 19);
            this.chkMark.TabIndex = 37;
            this.chkMark.Text = "Mark";
            this.chkMark.UseVisualStyleBackColor = true;
            this.chkMark.Visible = false;
            this.chkMark.CheckedChanged += new System.EventHandler(this.chkMark_CheckedChanged);
            // 
            // picExportJpg
            // 
            this.picExportJpg.Image = ((System.Drawing.Image)(resources.GetObject("picExportJpg.Image")));
            this.picExportJpg.Location = new System.Drawing.Point(52, 0);
            this.picExportJpg.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.picExportJpg.Name = "picExportJpg";
            this.picExportJpg.Size = new System.Drawing.Size(32, 32);
            this.picExportJpg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picExportJpg.TabIndex = 35;
            this.picExportJpg.TabStop = false;
            this.picExportJpg.Click += new System.EventHandler(this.picExportJpg_Click);
            this.picExportJpg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picExportJpg_MouseDown);
            this.picExportJpg.MouseHover += new System.EventHandler(this.picExportJpg_MouseHover);
            this.picExportJpg.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picExportJpg_MouseUp);
            // 
            // pic_XStretch
            // 
            this.pic_XStretch.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pic_XStretch.Image = ((System.Drawing.Image)(resources.GetObject("pic_XStretch.Image")));
            this.pic_XStretch.Location = new System.Drawing.Point(3, 4);
            this.pic_XStretch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.pic_XStretch.Name = "pic_XStretch";
            this.pic_XStretch.Size = new System.Drawing.Size(31, 23);
            this.pic_XStretch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_XStretch.TabIndex = 17;
            this.pic_XStretch.TabStop = false;
            this.pic_XStretch.Click += new System.EventHandler(this.pic_XStretch_Click);
            this.pic_XStretch.MouseHover += new System.EventHandler(this.pic_XStretch_MouseHover);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timRefresh
            // 
            this.timRefresh.Interval = 800;
            this.timRefresh.Tick += new System.EventHandler(this.timRefresh_Tick);
            // 
            // tlpMaster
            // 
            this.tlpMaster.BackColor = System.Drawing.Color.Transparent;
            this.tlpMaster.ColumnCount = 1;
            this.tlpMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMaster.Controls.Add(this.plTop, 0, 0);
            this.tlpMaster.Controls.Add(this.pnlGraph, 0, 1);
            this.tlpMaster.Controls.Add(this.flpCurve, 0, 2);
            this.tlpMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMaster.Location = new System.Drawing.Point(0, 0);
            this.tlpMaster.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMaster.Name = "tlpMaster";
            this.tlpMaster.RowCount = 3;
            this.tlpMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tlpMaster.Size = new System.Drawing.Size(1003, 502);
            this.tlpMaster.TabIndex = 2;
            // 
            // plTop
            // 
            this.plTop.BackColor = System.Drawing.Color.Transparent;
            this.plTop.Controls.Add(this.flpnlItems);
            this.plTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plTop.Location = new System.Drawing.Point(0, 0);
            this.plTop.Margin = new System.Windows.Forms.Padding(0);
            this.plTop.Name = "plTop";
            this.plTop.Size = new System.Drawing.Size(1003, 40);
            this.plTop.TabIndex = 6;
            // 
            // flpnlItems
            // 
            this.flpnlItems.Controls.Add(this.pic_XStretch);
            this.flpnlItems.Controls.Add(this.pic_XCompress);
            this.flpnlItems.Controls.Add(this.pic_Largen);
            this.flpnlItems.Controls.Add(this.pic_Diminish);
            this.flpnlItems.Controls.Add(this.pic_Restore);
            this.flpnlItems.Controls.Add(this.label2);
            this.flpnlItems.Controls.Add(this.rdbtTime);
            this.flpnlItems.Controls.Add(this.rdbtID);
            this.flpnlItems.Controls.Add(this.tlpRightButtons);
            this.flpnlItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpnlItems.Location = new System.Drawing.Point(0, 0);
            this.flpnlItems.Margin = new System.Windows.Forms.Padding(0);
            this.flpnlItems.Name = "flpnlItems";
            this.flpnlItems.Size = new System.Drawing.Size(1003, 40);
            this.flpnlItems.TabIndex = 7;
            // 
            // pic_Largen
            // 
            this.pic_Largen.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pic_Largen.Image = ((System.Drawing.Image)(resources.GetObject("pic_Largen.Image")));
            this.pic_Largen.Location = new System.Drawing.Point(91, 4);
            this.pic_Largen.Margin = new System.Windows.Forms.Padding(10, 4, 3, 3);
            this.pic_Largen.Name = "pic_Largen";
            this.pic_Largen.Size = new System.Drawing.Size(31, 23);
            this.pic_Largen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Largen.TabIndex = 19;
            this.pic_Largen.TabStop = false;
            this.pic_Largen.Click += new System.EventHandler(this.pic_Largen_Click);
            this.pic_Largen.MouseHover += new System.EventHandler(this.pic_Largen_MouseHover);
            // 
            // pic_Diminish
            // 
            this.pic_Diminish.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pic_Diminish.Image = ((System.Drawing.Image)(resources.GetObject("pic_Diminish.Image")));
            this.pic_Diminish.Location = new System.Drawing.Point(135, 4);
            this.pic_Diminish.Margin = new System.Windows.Forms.Padding(10, 4, 3, 3);
            this.pic_Diminish.Name = "pic_Diminish";
            this.pic_Diminish.Size = new System.Drawing.Size(31, 23);
            this.pic_Diminish.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Diminish.TabIndex = 20;
            this.pic_Diminish.TabStop = false;
            this.pic_Diminish.Click += new System.EventHandler(this.pic_Diminish_Click);
            this.pic_Diminish.MouseHover += new System.EventHandler(this.pic_Diminish_MouseHover);
            // 
            // pic_Restore
            // 
            this.pic_Restore.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pic_Restore.Image = ((System.Drawing.Image)(resources.GetObject("pic_Restore.Image")));
            this.pic_Restore.Location = new System.Drawing.Point(179, 4);
            this.pic_Restore.Margin = new System.Windows.Forms.Padding(10, 4, 3, 3);
            this.pic_Restore.Name = "pic_Restore";
            this.pic_Restore.Size = new System.Drawing.Size(31, 23);
            this.pic_Restore.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Restore.TabIndex = 21;
            this.pic_Restore.TabStop = false;
            this.pic_Restore.Click += new System.EventHandler(this.pic_Restore_Click);
            this.pic_Restore.MouseHover += new System.EventHandler(this.pic_Restore_MouseHover);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(228, 8);
            this.label2.Margin = new System.Windows.Forms.Padding(15, 8, 3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 15);
            this.label2.TabIndex = 38;
            this.label2.Text = "X-Axis :";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rdbtTime
            // 
            this.rdbtTime.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rdbtTime.BackColor = System.Drawing.Color.FromArgb(240, 241, 245);
            this.rdbtTime.ButtonSize = 14;
            this.rdbtTime.CheckColor = System.Drawing.Color.FromArgb(97, 140, 222);
            this.rdbtTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbtTime.Location = new System.Drawing.Point(287, 8);
            this.rdbtTime.Margin = new System.Windows.Forms.Padding(10, 8, 3, 3);
            this.rdbtTime.Name = "rdbtTime";
            this.rdbtTime.Size = new System.Drawing.Size(53, 16);
            this.rdbtTime.TabIndex = 39;
            this.rdbtTime.TabStop = true;
            this.rdbtTime.Text = "Time";
            this.rdbtTime.UseVisualStyleBackColor = true;
            this.rdbtTime.CheckedChanged += new System.EventHandler(this.rdbtTime_CheckedChanged);
            // 
            // rdbtID
            // 
            this.rdbtID.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rdbtID.BackColor = System.Drawing.Color.FromArgb(240, 241, 245);
            this.rdbtID.ButtonSize = 14;
            this.rdbtID.CheckColor = System.Drawing.Color.FromArgb(97, 140, 222);
            this.rdbtID.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbtID.Location = new System.Drawing.Point(353, 8);
            this.rdbtID.Margin = new System.Windows.Forms.Padding(10, 8, 3, 3);
            this.rdbtID.Name = "rdbtID";
            this.rdbtID.Size = new System.Drawing.Size(38, 16);
            this.rdbtID.TabIndex = 40;
            this.rdbtID.TabStop = true;
            this.rdbtID.Text = "ID";
            this.rdbtID.UseVisualStyleBackColor = true;
            this.rdbtID.CheckedChanged += new System.EventHandler(this.rdbtID_CheckedChanged);
            // 
            // picThreshold
            // 
            this.picThreshold.Image = ((System.Drawing.Image)(resources.GetObject("picThreshold.Image")));
            this.picThreshold.Location = new System.Drawing.Point(3, 0);
            this.picThreshold.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.picThreshold.Name = "picThreshold";
            this.picThreshold.Size = new System.Drawing.Size(32, 32);
            this.picThreshold.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picThreshold.TabIndex = 41;
            this.picThreshold.TabStop = false;
            this.picThreshold.Click += new System.EventHandler(this.picThreshold_Click);
            this.picThreshold.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picThreshold_MouseDown);
            this.picThreshold.MouseHover += new System.EventHandler(this.picThreshold_MouseHover);
            this.picThreshold.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picThreshold_MouseUp);
            // 
            // flpCurve
            // 
            this.flpCurve.AutoScroll = true;
            this.flpCurve.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpCurve.Location = new System.Drawing.Point(0, 460);
            this.flpCurve.Margin = new System.Windows.Forms.Padding(0);
            this.flpCurve.Name = "flpCurve";
            this.flpCurve.Size = new System.Drawing.Size(1003, 42);
            this.flpCurve.TabIndex = 9;
            // 
            // tsProbeMode
            // 
            this.tsProbeMode.BackColor = System.Drawing.SystemColors.Window;
            this.tsProbeMode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tsProbeMode.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.tsProbeMode.Margin = new System.Windows.Forms.Padding(1, 1, 1, 3);
            this.tsProbeMode.Name = "tsProbeMode";
            this.tsProbeMode.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tsProbeMode.ReadOnly = true;
            this.tsProbeMode.Size = new System.Drawing.Size(100, 16);
            this.tsProbeMode.Text = "传感器类型";
            // 
            // tsTemp
            // 
            this.tsTemp.Name = "tsTemp";
            this.tsTemp.Size = new System.Drawing.Size(160, 22);
            this.tsTemp.Text = "温度";
            this.tsTemp.CheckedChanged += new System.EventHandler(this.tsTemp_CheckedChanged);
            // 
            // tsHumi
            // 
            this.tsHumi.Name = "tsHumi";
            this.tsHumi.Size = new System.Drawing.Size(160, 22);
            this.tsHumi.Text = "湿度";
            this.tsHumi.CheckedChanged += new System.EventHandler(this.tsHumi_CheckedChanged);
            // 
            // tsTAndH
            // 
            this.tsTAndH.Name = "tsTAndH";
            this.tsTAndH.Size = new System.Drawing.Size(160, 22);
            this.tsTAndH.Text = "温度 && 湿度";
            this.tsTAndH.CheckedChanged += new System.EventHandler(this.tsTAndH_CheckedChanged);
            // 
            // tslShowLimitLines
            // 
            this.tslShowLimitLines.Name = "tslShowLimitLines";
            this.tslShowLimitLines.Size = new System.Drawing.Size(157, 6);
            // 
            // tsShowLimitLines
            // 
            this.tsShowLimitLines.CheckOnClick = true;
            this.tsShowLimitLines.Name = "tsShowLimitLines";
            this.tsShowLimitLines.Size = new System.Drawing.Size(160, 22);
            this.tsShowLimitLines.Text = "显示报警线";
            this.tsShowLimitLines.CheckedChanged += new System.EventHandler(this.tsShowLimitLines_CheckedChanged);
            // 
            // cmsItems
            // 
            this.cmsItems.BackColor = System.Drawing.Color.White;
            this.cmsItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsProbeMode,
            this.tsTemp,
            this.tsHumi,
            this.tsTAndH,
            this.tslShowLimitLines,
            this.tsShowLimitLines,
            this.tsDisplayLine});
            this.cmsItems.Name = "contextMenuStrip1";
            this.cmsItems.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmsItems.ShowCheckMargin = true;
            this.cmsItems.ShowImageMargin = false;
            this.cmsItems.Size = new System.Drawing.Size(161, 140);
            this.cmsItems.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsItems_ItemClicked);
            // 
            // tsDisplayLine
            // 
            this.tsDisplayLine.CheckOnClick = true;
            this.tsDisplayLine.Name = "tsDisplayLine";
            this.tsDisplayLine.Size = new System.Drawing.Size(160, 22);
            this.tsDisplayLine.Text = "显示即时数据线";
            this.tsDisplayLine.CheckedChanged += new System.EventHandler(this.tsDisplayLine_CheckedChanged);
            // 
            // tlpRightButtons
            // 
            this.tlpRightButtons.AutoSize = true;
            this.tlpRightButtons.ColumnCount = 2;
            this.tlpRightButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpRightButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpRightButtons.Controls.Add(this.picExportJpg, 1, 0);
            this.tlpRightButtons.Controls.Add(this.picThreshold, 0, 0);
            this.tlpRightButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpRightButtons.Location = new System.Drawing.Point(404, 0);
            this.tlpRightButtons.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.tlpRightButtons.Name = "tlpRightButtons";
            this.tlpRightButtons.RowCount = 1;
            this.tlpRightButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpRightButtons.Size = new System.Drawing.Size(84, 32);
            this.tlpRightButtons.TabIndex = 39;
            // 
            // ECurve
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(240, 241, 245);
            this.Controls.Add(this.tlpMaster);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ECurve";
            this.Size = new System.Drawing.Size(1003, 502);
            this.Load += new System.EventHandler(this.Curve_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pic_XCompress)).EndInit();
            this.plButtom.ResumeLayout(false);
            this.plButtom.PerformLayout();
            this.flpnlSensorType.ResumeLayout(false);
            this.pnlGraph.ResumeLayout(false);
            this.pnlGraph.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExportJpg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_XStretch)).EndInit();
            this.tlpMaster.ResumeLayout(false);
            this.plTop.ResumeLayout(false);
            this.flpnlItems.ResumeLayout(false);
            this.flpnlItems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Largen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Diminish)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Restore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picThreshold)).EndInit();
            this.cmsItems.ResumeLayout(false);
            this.cmsItems.PerformLayout();
            this.tlpRightButtons.ResumeLayout(false);
            this.tlpRightButtons.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

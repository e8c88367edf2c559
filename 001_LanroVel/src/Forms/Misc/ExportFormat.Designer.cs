namespace LanroVel.Forms.Misc
{
    partial class ExportFormat
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpFormat = new System.Windows.Forms.GroupBox();
            this.rbtnPdf = new System.Windows.Forms.RadioButton();
            this.rbtnExcel = new System.Windows.Forms.RadioButton();
            this.rbtnTxt = new System.Windows.Forms.RadioButton();
            this.rbtnEsf = new System.Windows.Forms.RadioButton();
            this.rbtnElt = new System.Windows.Forms.RadioButton();
            this.pgbExport = new System.Windows.Forms.ProgressBar();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.bgwExport = new System.ComponentModel.BackgroundWorker();
            this.grpFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpFormat
            // 
            this.grpFormat.Controls.Add(this.rbtnPdf);
            this.grpFormat.Controls.Add(this.rbtnExcel);
            this.grpFormat.Controls.Add(this.rbtnTxt);
            this.grpFormat.Controls.Add(this.rbtnEsf);
            this.grpFormat.Controls.Add(this.rbtnElt);
            this.grpFormat.Font = new System.Drawing.Font("Arial", 9F);
            this.grpFormat.Location = new System.Drawing.Point(12, 12);
            this.grpFormat.Name = "grpFormat";
            this.grpFormat.Size = new System.Drawing.Size(300, 160);
            this.grpFormat.TabIndex = 0;
            this.grpFormat.TabStop = false;
            this.grpFormat.Text = T._("导出格式");
            // 
            // rbtnPdf
            // 
            this.rbtnPdf.Checked = true;
            this.rbtnPdf.Location = new System.Drawing.Point(20, 22);
            this.rbtnPdf.Name = "rbtnPdf";
            this.rbtnPdf.Size = new System.Drawing.Size(260, 24);
            this.rbtnPdf.TabIndex = 0;
            this.rbtnPdf.TabStop = true;
            this.rbtnPdf.Text = T._("PDF 报告") + " (*.pdf)";
            // 
            // rbtnExcel
            // 
            this.rbtnExcel.Location = new System.Drawing.Point(20, 49);
            this.rbtnExcel.Name = "rbtnExcel";
            this.rbtnExcel.Size = new System.Drawing.Size(260, 24);
            this.rbtnExcel.TabIndex = 1;
            this.rbtnExcel.Text = T._("Excel 报告") + " (*.xls, *.xlsx)";
            // 
            // rbtnTxt
            // 
            this.rbtnTxt.Location = new System.Drawing.Point(20, 76);
            this.rbtnTxt.Name = "rbtnTxt";
            this.rbtnTxt.Size = new System.Drawing.Size(260, 24);
            this.rbtnTxt.TabIndex = 2;
            this.rbtnTxt.Text = T._("文本文件") + " (*.txt)";
            // 
            // rbtnEsf
            // 
            this.rbtnEsf.Location = new System.Drawing.Point(20, 103);
            this.rbtnEsf.Name = "rbtnEsf";
            this.rbtnEsf.Size = new System.Drawing.Size(260, 24);
            this.rbtnEsf.TabIndex = 3;
            this.rbtnEsf.Text = T._("ESF 数据文件") + " (*.esf)";
            // 
            // rbtnElt
            // 
            this.rbtnElt.Location = new System.Drawing.Point(20, 130);
            this.rbtnElt.Name = "rbtnElt";
            this.rbtnElt.Size = new System.Drawing.Size(260, 24);
            this.rbtnElt.TabIndex = 4;
            this.rbtnElt.Text = T._("ELT 数据文件") + " (*.elt)";
            // 
            // pgbExport
            // 
            this.pgbExport.Location = new System.Drawing.Point(12, 182);
            this.pgbExport.Name = "pgbExport";
            this.pgbExport.Size = new System.Drawing.Size(300, 16);
            this.pgbExport.TabIndex = 1;
            // 
            // btnExport
            // 
            this.btnExport.Font = new System.Drawing.Font("Arial", 9F);
            this.btnExport.Location = new System.Drawing.Point(126, 208);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(90, 30);
            this.btnExport.TabIndex = 2;
            this.btnExport.Text = T._("导出");
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F);
            this.btnCancel.Location = new System.Drawing.Point(222, 208);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = T._("取消");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // bgwExport
            // 
            this.bgwExport.WorkerReportsProgress = true;
            this.bgwExport.WorkerSupportsCancellation = true;
            this.bgwExport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwExport_DoWork);
            this.bgwExport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwExport_ProgressChanged);
            this.bgwExport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwExport_RunWorkerCompleted);
            // 
            // ExportFormat
            // 
            this.AcceptButton = this.btnExport;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(324, 250);
            this.Controls.Add(this.grpFormat);
            this.Controls.Add(this.pgbExport);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportFormat";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = T._("导出报告");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportFormat_FormClosing);
            this.grpFormat.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpFormat;
        private System.Windows.Forms.RadioButton rbtnPdf;
        private System.Windows.Forms.RadioButton rbtnExcel;
        private System.Windows.Forms.RadioButton rbtnTxt;
        private System.Windows.Forms.RadioButton rbtnEsf;
        private System.Windows.Forms.RadioButton rbtnElt;
        private System.Windows.Forms.ProgressBar pgbExport;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.BackgroundWorker bgwExport;
    }
}

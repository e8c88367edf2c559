namespace LanroVel.Forms.FDA
{
    partial class SecurityEmail
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblSmtp = new System.Windows.Forms.Label();
            this.txtSmtp = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.nudPort = new System.Windows.Forms.NumericUpDown();
            this.chkSsl = new System.Windows.Forms.CheckBox();
            this.lblSendAddress = new System.Windows.Forms.Label();
            this.txtSendAddress = new System.Windows.Forms.TextBox();
            this.lblSendPassword = new System.Windows.Forms.Label();
            this.txtSendPassword = new System.Windows.Forms.TextBox();
            this.lblReceivers = new System.Windows.Forms.Label();
            this.txtReceiver = new System.Windows.Forms.TextBox();
            this.btnAddReceiver = new System.Windows.Forms.Button();
            this.clstReceivers = new System.Windows.Forms.CheckedListBox();
            this.btnDeleteReceiver = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSmtp
            // 
            this.lblSmtp.Location = new System.Drawing.Point(30, 24);
            this.lblSmtp.Name = "lblSmtp";
            this.lblSmtp.Size = new System.Drawing.Size(120, 21);
            this.lblSmtp.TabIndex = 0;
            this.lblSmtp.Text = "SMTP 服务器";
            this.lblSmtp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSmtp
            // 
            this.txtSmtp.Location = new System.Drawing.Point(160, 24);
            this.txtSmtp.Name = "txtSmtp";
            this.txtSmtp.Size = new System.Drawing.Size(220, 21);
            this.txtSmtp.TabIndex = 1;
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(30, 56);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(120, 21);
            this.lblPort.TabIndex = 2;
            this.lblPort.Text = "端口";
            this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudPort
            // 
            this.nudPort.Location = new System.Drawing.Point(160, 56);
            this.nudPort.Name = "nudPort";
            this.nudPort.Size = new System.Drawing.Size(80, 21);
            this.nudPort.TabIndex = 3;
            this.nudPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudPort.Value = new decimal(new int[] { 25, 0, 0, 0 });
            // 
            // chkSsl
            // 
            this.chkSsl.Location = new System.Drawing.Point(260, 56);
            this.chkSsl.Name = "chkSsl";
            this.chkSsl.Size = new System.Drawing.Size(80, 21);
            this.chkSsl.TabIndex = 4;
            this.chkSsl.Text = "SSL";
            this.chkSsl.UseVisualStyleBackColor = true;
            // 
            // lblSendAddress
            // 
            this.lblSendAddress.Location = new System.Drawing.Point(30, 88);
            this.lblSendAddress.Name = "lblSendAddress";
            this.lblSendAddress.Size = new System.Drawing.Size(120, 21);
            this.lblSendAddress.TabIndex = 5;
            this.lblSendAddress.Text = "发件人邮箱";
            this.lblSendAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSendAddress
            // 
            this.txtSendAddress.Location = new System.Drawing.Point(160, 88);
            this.txtSendAddress.Name = "txtSendAddress";
            this.txtSendAddress.Size = new System.Drawing.Size(220, 21);
            this.txtSendAddress.TabIndex = 6;
            // 
            // lblSendPassword
            // 
            this.lblSendPassword.Location = new System.Drawing.Point(30, 120);
            this.lblSendPassword.Name = "lblSendPassword";
            this.lblSendPassword.Size = new System.Drawing.Size(120, 21);
            this.lblSendPassword.TabIndex = 7;
            this.lblSendPassword.Text = "邮箱密码";
            this.lblSendPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSendPassword
            // 
            this.txtSendPassword.Location = new System.Drawing.Point(160, 120);
            this.txtSendPassword.Name = "txtSendPassword";
            this.txtSendPassword.Size = new System.Drawing.Size(220, 21);
            this.txtSendPassword.TabIndex = 8;
            this.txtSendPassword.UseSystemPasswordChar = true;
            // 
            // lblReceivers
            // 
            this.lblReceivers.Location = new System.Drawing.Point(30, 152);
            this.lblReceivers.Name = "lblReceivers";
            this.lblReceivers.Size = new System.Drawing.Size(120, 21);
            this.lblReceivers.TabIndex = 9;
            this.lblReceivers.Text = "收件人邮箱";
            this.lblReceivers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtReceiver
            // 
            this.txtReceiver.Location = new System.Drawing.Point(160, 152);
            this.txtReceiver.Name = "txtReceiver";
            this.txtReceiver.Size = new System.Drawing.Size(220, 21);
            this.txtReceiver.TabIndex = 10;
            // 
            // btnAddReceiver
            // 
            this.btnAddReceiver.Location = new System.Drawing.Point(390, 151);
            this.btnAddReceiver.Name = "btnAddReceiver";
            this.btnAddReceiver.Size = new System.Drawing.Size(80, 23);
            this.btnAddReceiver.TabIndex = 11;
            this.btnAddReceiver.Text = "添加";
            this.btnAddReceiver.UseVisualStyleBackColor = true;
            this.btnAddReceiver.Click += new System.EventHandler(this.btnAddReceiver_Click);
            // 
            // clstReceivers
            // 
            this.clstReceivers.Location = new System.Drawing.Point(160, 182);
            this.clstReceivers.Name = "clstReceivers";
            this.clstReceivers.Size = new System.Drawing.Size(220, 116);
            this.clstReceivers.TabIndex = 12;
            this.clstReceivers.CheckOnClick = true;
            // 
            // btnDeleteReceiver
            // 
            this.btnDeleteReceiver.Location = new System.Drawing.Point(390, 182);
            this.btnDeleteReceiver.Name = "btnDeleteReceiver";
            this.btnDeleteReceiver.Size = new System.Drawing.Size(80, 23);
            this.btnDeleteReceiver.TabIndex = 13;
            this.btnDeleteReceiver.Text = "删除";
            this.btnDeleteReceiver.UseVisualStyleBackColor = true;
            this.btnDeleteReceiver.Click += new System.EventHandler(this.btnDeleteReceiver_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(280, 316);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 28);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // SecurityEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(743, 436);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDeleteReceiver);
            this.Controls.Add(this.clstReceivers);
            this.Controls.Add(this.btnAddReceiver);
            this.Controls.Add(this.txtReceiver);
            this.Controls.Add(this.lblReceivers);
            this.Controls.Add(this.txtSendPassword);
            this.Controls.Add(this.lblSendPassword);
            this.Controls.Add(this.txtSendAddress);
            this.Controls.Add(this.lblSendAddress);
            this.Controls.Add(this.chkSsl);
            this.Controls.Add(this.nudPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.txtSmtp);
            this.Controls.Add(this.lblSmtp);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SecurityEmail";
            this.ShowInTaskbar = false;
            this.Text = "安全邮箱";
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSmtp;
        private System.Windows.Forms.TextBox txtSmtp;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.NumericUpDown nudPort;
        private System.Windows.Forms.CheckBox chkSsl;
        private System.Windows.Forms.Label lblSendAddress;
        private System.Windows.Forms.TextBox txtSendAddress;
        private System.Windows.Forms.Label lblSendPassword;
        private System.Windows.Forms.TextBox txtSendPassword;
        private System.Windows.Forms.Label lblReceivers;
        private System.Windows.Forms.TextBox txtReceiver;
        private System.Windows.Forms.Button btnAddReceiver;
        private System.Windows.Forms.CheckedListBox clstReceivers;
        private System.Windows.Forms.Button btnDeleteReceiver;
        private System.Windows.Forms.Button btnSave;
    }
}

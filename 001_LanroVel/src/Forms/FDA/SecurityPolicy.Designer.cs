namespace LanroVel.Forms.FDA
{
    partial class SecurityPolicy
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
            this.lblPasswordExpires = new System.Windows.Forms.Label();
            this.nudPasswordExpires = new System.Windows.Forms.NumericUpDown();
            this.lblInactiveTimeout = new System.Windows.Forms.Label();
            this.nudInactiveTimeout = new System.Windows.Forms.NumericUpDown();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudPasswordExpires)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInactiveTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPasswordExpires
            // 
            this.lblPasswordExpires.Location = new System.Drawing.Point(30, 32);
            this.lblPasswordExpires.Name = "lblPasswordExpires";
            this.lblPasswordExpires.Size = new System.Drawing.Size(260, 21);
            this.lblPasswordExpires.TabIndex = 0;
            this.lblPasswordExpires.Text = "密码有效期（天）";
            this.lblPasswordExpires.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudPasswordExpires
            // 
            this.nudPasswordExpires.Location = new System.Drawing.Point(300, 32);
            this.nudPasswordExpires.Maximum = new decimal(new int[] { 3650, 0, 0, 0 });
            this.nudPasswordExpires.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudPasswordExpires.Name = "nudPasswordExpires";
            this.nudPasswordExpires.Size = new System.Drawing.Size(100, 21);
            this.nudPasswordExpires.TabIndex = 1;
            this.nudPasswordExpires.Value = new decimal(new int[] { 90, 0, 0, 0 });
            // 
            // lblInactiveTimeout
            // 
            this.lblInactiveTimeout.Location = new System.Drawing.Point(30, 72);
            this.lblInactiveTimeout.Name = "lblInactiveTimeout";
            this.lblInactiveTimeout.Size = new System.Drawing.Size(260, 21);
            this.lblInactiveTimeout.TabIndex = 2;
            this.lblInactiveTimeout.Text = "无操作超时（分钟，0 表示不启用）";
            this.lblInactiveTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudInactiveTimeout
            // 
            this.nudInactiveTimeout.Location = new System.Drawing.Point(300, 72);
            this.nudInactiveTimeout.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            this.nudInactiveTimeout.Name = "nudInactiveTimeout";
            this.nudInactiveTimeout.Size = new System.Drawing.Size(100, 21);
            this.nudInactiveTimeout.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(300, 120);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 28);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // SecurityPolicy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(743, 436);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.nudInactiveTimeout);
            this.Controls.Add(this.lblInactiveTimeout);
            this.Controls.Add(this.nudPasswordExpires);
            this.Controls.Add(this.lblPasswordExpires);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SecurityPolicy";
            this.ShowInTaskbar = false;
            this.Text = "安全策略";
            ((System.ComponentModel.ISupportInitialize)(this.nudPasswordExpires)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInactiveTimeout)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblPasswordExpires;
        private System.Windows.Forms.NumericUpDown nudPasswordExpires;
        private System.Windows.Forms.Label lblInactiveTimeout;
        private System.Windows.Forms.NumericUpDown nudInactiveTimeout;
        private System.Windows.Forms.Button btnSave;
    }
}

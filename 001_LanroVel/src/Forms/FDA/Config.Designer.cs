namespace LanroVel.Forms.FDA
{
    partial class Config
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
            this.tabcFDA = new System.Windows.Forms.TabControl();
            this.tabpUser = new System.Windows.Forms.TabPage();
            this.tabpPermission = new System.Windows.Forms.TabPage();
            this.tabpMeanings = new System.Windows.Forms.TabPage();
            this.tabpSecurityPolicy = new System.Windows.Forms.TabPage();
            this.tabpSecurityEmail = new System.Windows.Forms.TabPage();
            this.tabcFDA.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabcFDA
            // 
            this.tabcFDA.Controls.Add(this.tabpUser);
            this.tabcFDA.Controls.Add(this.tabpPermission);
            this.tabcFDA.Controls.Add(this.tabpMeanings);
            this.tabcFDA.Controls.Add(this.tabpSecurityPolicy);
            this.tabcFDA.Controls.Add(this.tabpSecurityEmail);
            this.tabcFDA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabcFDA.ItemSize = new System.Drawing.Size(60, 25);
            this.tabcFDA.Location = new System.Drawing.Point(5, 5);
            this.tabcFDA.Multiline = true;
            this.tabcFDA.Name = "tabcFDA";
            this.tabcFDA.SelectedIndex = 0;
            this.tabcFDA.Size = new System.Drawing.Size(751, 469);
            this.tabcFDA.TabIndex = 0;
            // 
            // tabpUser
            // 
            this.tabpUser.Location = new System.Drawing.Point(4, 29);
            this.tabpUser.Name = "tabpUser";
            this.tabpUser.Padding = new System.Windows.Forms.Padding(3);
            this.tabpUser.Size = new System.Drawing.Size(743, 436);
            this.tabpUser.TabIndex = 0;
            this.tabpUser.Text = "用户管理";
            this.tabpUser.UseVisualStyleBackColor = true;
            // 
            // tabpPermission
            // 
            this.tabpPermission.Location = new System.Drawing.Point(4, 29);
            this.tabpPermission.Name = "tabpPermission";
            this.tabpPermission.Padding = new System.Windows.Forms.Padding(3);
            this.tabpPermission.Size = new System.Drawing.Size(743, 436);
            this.tabpPermission.TabIndex = 2;
            this.tabpPermission.Text = "用户权限";
            this.tabpPermission.UseVisualStyleBackColor = true;
            // 
            // tabpMeanings
            // 
            this.tabpMeanings.Location = new System.Drawing.Point(4, 29);
            this.tabpMeanings.Name = "tabpMeanings";
            this.tabpMeanings.Padding = new System.Windows.Forms.Padding(3);
            this.tabpMeanings.Size = new System.Drawing.Size(743, 436);
            this.tabpMeanings.TabIndex = 3;
            this.tabpMeanings.Text = "签注管理";
            this.tabpMeanings.UseVisualStyleBackColor = true;
            // 
            // tabpSecurityPolicy
            // 
            this.tabpSecurityPolicy.Location = new System.Drawing.Point(4, 29);
            this.tabpSecurityPolicy.Name = "tabpSecurityPolicy";
            this.tabpSecurityPolicy.Padding = new System.Windows.Forms.Padding(3);
            this.tabpSecurityPolicy.Size = new System.Drawing.Size(743, 436);
            this.tabpSecurityPolicy.TabIndex = 1;
            this.tabpSecurityPolicy.Text = "安全策略";
            this.tabpSecurityPolicy.UseVisualStyleBackColor = true;
            // 
            // tabpSecurityEmail
            // 
            this.tabpSecurityEmail.Location = new System.Drawing.Point(4, 29);
            this.tabpSecurityEmail.Name = "tabpSecurityEmail";
            this.tabpSecurityEmail.Padding = new System.Windows.Forms.Padding(3);
            this.tabpSecurityEmail.Size = new System.Drawing.Size(743, 436);
            this.tabpSecurityEmail.TabIndex = 4;
            this.tabpSecurityEmail.Text = "安全邮箱";
            this.tabpSecurityEmail.UseVisualStyleBackColor = true;
            // 
            // Config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(761, 479);
            this.Controls.Add(this.tabcFDA);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Config";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FDA 21 CFR Part 11 模块";
            this.Shown += new System.EventHandler(this.Config_Shown);
            this.tabcFDA.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabcFDA;
        private System.Windows.Forms.TabPage tabpUser;
        private System.Windows.Forms.TabPage tabpSecurityPolicy;
        private System.Windows.Forms.TabPage tabpPermission;
        private System.Windows.Forms.TabPage tabpMeanings;
        private System.Windows.Forms.TabPage tabpSecurityEmail;
    }
}

namespace LanroVel.Forms.FDA.Permission
{
    partial class Manage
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
            this.dgvPermissions = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            this.colPermission = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSupervisor = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colUser = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPermissions)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPermissions
            // 
            this.dgvPermissions.Location = new System.Drawing.Point(20, 20);
            this.dgvPermissions.Name = "dgvPermissions";
            this.dgvPermissions.Size = new System.Drawing.Size(700, 340);
            this.dgvPermissions.TabIndex = 0;
            this.dgvPermissions.AllowUserToAddRows = false;
            this.dgvPermissions.AllowUserToDeleteRows = false;
            this.dgvPermissions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPermissions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPermissions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPermission,
            this.colSupervisor,
            this.colUser});
            this.dgvPermissions.RowHeadersVisible = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(620, 372);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 28);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // colPermission
            // 
            this.colPermission.HeaderText = "权限";
            this.colPermission.Name = "colPermission";
            this.colPermission.ReadOnly = true;
            this.colPermission.FillWeight = 200F;
            // 
            // colSupervisor
            // 
            this.colSupervisor.HeaderText = "监管者";
            this.colSupervisor.Name = "colSupervisor";
            // 
            // colUser
            // 
            this.colUser.HeaderText = "普通用户";
            this.colUser.Name = "colUser";
            // 
            // Manage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(743, 436);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dgvPermissions);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Manage";
            this.ShowInTaskbar = false;
            this.Text = "权限管理";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPermissions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgvPermissions;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPermission;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSupervisor;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colUser;
    }
}

namespace LanroVel.Forms.FDA.ElectronicSignature
{
    partial class SignData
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
            this.lblSigner = new System.Windows.Forms.Label();
            this.lblData = new System.Windows.Forms.Label();
            this.lblMeaning = new System.Windows.Forms.Label();
            this.cboMeaning = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSigner
            // 
            this.lblSigner.Location = new System.Drawing.Point(20, 14);
            this.lblSigner.Name = "lblSigner";
            this.lblSigner.Size = new System.Drawing.Size(350, 21);
            this.lblSigner.TabIndex = 0;
            this.lblSigner.Text = "签名人";
            this.lblSigner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblData
            // 
            this.lblData.Location = new System.Drawing.Point(20, 40);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(350, 21);
            this.lblData.TabIndex = 1;
            this.lblData.Text = "数据";
            this.lblData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMeaning
            // 
            this.lblMeaning.Location = new System.Drawing.Point(20, 72);
            this.lblMeaning.Name = "lblMeaning";
            this.lblMeaning.Size = new System.Drawing.Size(100, 21);
            this.lblMeaning.TabIndex = 2;
            this.lblMeaning.Text = "签注";
            this.lblMeaning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboMeaning
            // 
            this.cboMeaning.Location = new System.Drawing.Point(130, 72);
            this.cboMeaning.Name = "cboMeaning";
            this.cboMeaning.Size = new System.Drawing.Size(240, 20);
            this.cboMeaning.TabIndex = 3;
            this.cboMeaning.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(180, 112);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 28);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "签名";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(280, 112);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SignData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 156);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cboMeaning);
            this.Controls.Add(this.lblMeaning);
            this.Controls.Add(this.lblData);
            this.Controls.Add(this.lblSigner);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Name = "SignData";
            this.ShowInTaskbar = false;
            this.Text = "数字签名";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSigner;
        private System.Windows.Forms.Label lblData;
        private System.Windows.Forms.Label lblMeaning;
        private System.Windows.Forms.ComboBox cboMeaning;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}

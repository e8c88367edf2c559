using System;
using System.Drawing;
using System.Windows.Forms;
using LanroVel.Consts;

namespace LanroVel.Forms.Misc
{
    /// <summary>
    /// 数据筛选：选择起始时间和终止时间，确定后通过 EFilter 通知数据界面
    /// </summary>
    public class Filter : Form
    {
        /// <summary>
        /// 确定筛选的事件（起始时间，终止时间）
        /// </summary>
        public event Action<DateTime, DateTime> EFilter;

        private readonly DateTimePicker dtpStart = new DateTimePicker();
        private readonly DateTimePicker dtpEnd = new DateTimePicker();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public Filter(DateTime startTime, DateTime endTime)
        {
            Text = T._("数据筛选");
            Font = Default.LocalFont;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 150);

            Label lblStart = new Label { Text = T._("起始时间"), Bounds = new Rectangle(10, 20, 110, 24), TextAlign = ContentAlignment.MiddleRight };
            Label lblEnd = new Label { Text = T._("终止时间"), Bounds = new Rectangle(10, 60, 110, 24), TextAlign = ContentAlignment.MiddleRight };
            foreach (DateTimePicker dtp in new[] { dtpStart, dtpEnd })
            {
                dtp.Format = DateTimePickerFormat.Custom;
                dtp.CustomFormat = Default.DateTimeFormat;
            }
            dtpStart.Bounds = new Rectangle(130, 20, 230, 24);
            dtpEnd.Bounds = new Rectangle(130, 60, 230, 24);
            dtpStart.Value = startTime;
            dtpEnd.Value = endTime;

            btnOK.Text = T._("确定");
            btnOK.Bounds = new Rectangle(180, 104, 86, 30);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = T._("取消");
            btnCancel.Bounds = new Rectangle(274, 104, 86, 30);
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblStart, dtpStart, lblEnd, dtpEnd, btnOK, btnCancel });
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            EFilter?.Invoke(dtpStart.Value, dtpEnd.Value);
            Close();
        }
    }
}

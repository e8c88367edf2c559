using Belsavia.UI.WinForm;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanroVel.Controls
{
    /// <summary>
    /// 标题 + 数值的只读显示控件：上行标题（灰色），下行数值
    /// </summary>
    public class LabelText : EPanel
    {
        private readonly ELabel lblCaption = new ELabel();
        private readonly ELabel lblValue = new ELabel();

        public LabelText()
        {
            lblCaption.Dock = DockStyle.Top;
            lblCaption.ForeColor = Color.Gray;
            lblValue.Dock = DockStyle.Fill;
            Controls.Add(lblValue);
            Controls.Add(lblCaption);
            OnFontChanged(EventArgs.Empty);
        }

        /// <summary>
        /// 标题
        /// </summary>
        [Category("UI")]
        public string Caption
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = value; }
        }

        /// <summary>
        /// 数值
        /// </summary>
        [Category("UI")]
        public string Value
        {
            get { return lblValue.Text; }
            set { lblValue.Text = value; }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            lblCaption.Height = Font.Height + 2;
            lblValue.MinimumSize = new Size(0, Font.Height + 2);
        }
    }
}

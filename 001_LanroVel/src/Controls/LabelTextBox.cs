using System;
using System.Windows.Forms;
using Belsavia.UI.WinForm;
using Belsavia.UI.WinForm.Controls;

namespace LanroVel.Controls
{
    /// <summary>
    /// 标题 + 文本框
    /// </summary>
    public class LabelTextBox : UserControl
    {
        private readonly ELabel lblCaption = new ELabel { Dock = DockStyle.Top, Height = 22 };
        private readonly ETextBox txtValue = new ETextBox { Dock = DockStyle.Top };

        public event EventHandler<KeyPressEventArgs> InputKeyPress;

        public LabelTextBox()
        {
            Controls.Add(txtValue);
            Controls.Add(lblCaption);
            Height = 50;
            txtValue.KeyPress += (s, e) => InputKeyPress?.Invoke(this, e);
        }

        public string Caption
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = value; }
        }

        public string Value
        {
            get { return txtValue.Text; }
            set { txtValue.Text = value; }
        }

        public void SetMaxLen(int len)
        {
            txtValue.MaxLength = len;
        }
    }
}

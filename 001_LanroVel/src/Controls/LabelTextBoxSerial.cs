using System.Windows.Forms;
using Belsavia.UI.WinForm;
using Belsavia.UI.WinForm.Controls;

namespace LanroVel.Controls
{
    /// <summary>
    /// 标题 + 序列号文本框（字母和数字）
    /// </summary>
    public class LabelTextBoxSerial : UserControl
    {
        private readonly ELabel lblCaption = new ELabel { Dock = DockStyle.Top, Height = 22 };
        private readonly ETextBox txtValue = new ETextBox { Dock = DockStyle.Top, CharacterCasing = CharacterCasing.Upper };

        public LabelTextBoxSerial()
        {
            Controls.Add(txtValue);
            Controls.Add(lblCaption);
            Height = 50;
            txtValue.KeyPress += (s, e) => e.Handled = !char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != 8;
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

        public void SetFocus()
        {
            txtValue.Focus();
            txtValue.SelectAll();
        }
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace LanroVel.Forms
{
    /// <summary>
    /// 输入框：输入一行文字
    /// </summary>
    public class InputBox : Form
    {
        private TextBox txtInput = new TextBox();

        private InputBox(string title, string prompt)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 110);

            Label lblPrompt = new Label { Text = prompt, Location = new Point(12, 12), AutoSize = true };
            txtInput.SetBounds(12, 36, 336, 24);
            Button btnOK = new Button { Text = T._("确定"), DialogResult = DialogResult.OK, Location = new Point(180, 72), Size = new Size(80, 28) };
            Button btnCancel = new Button { Text = T._("取消"), DialogResult = DialogResult.Cancel, Location = new Point(268, 72), Size = new Size(80, 28) };
            Controls.AddRange(new Control[] { lblPrompt, txtInput, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// 显示输入框，返回输入的文字；取消时返回 cancelValue
        /// </summary>
        public static string Input(string title, string prompt, string cancelValue)
        {
            using (InputBox box = new InputBox(title, prompt))
            {
                return box.ShowDialog() == DialogResult.OK ? box.txtInput.Text : cancelValue;
            }
        }
    }
}

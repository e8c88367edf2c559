using System.Windows.Forms;
using Belsavia.UI.WinForm;

namespace LanroVel.Controls
{
    /// <summary>
    /// 标题 + 进度条（设备电量）
    /// </summary>
    public class lableProcessBar : UserControl
    {
        private readonly ELabel lblCaption = new ELabel { Dock = DockStyle.Top, Height = 22 };
        private readonly EProgressBar pbValue = new EProgressBar { Dock = DockStyle.Top, Height = 20, Maximum = 100 };

        public lableProcessBar()
        {
            Controls.Add(pbValue);
            Controls.Add(lblCaption);
            Height = 50;
        }

        public string Caption
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = value; }
        }

        public int Value
        {
            get { return pbValue.Value; }
            set { pbValue.Value = System.Math.Max(0, System.Math.Min(100, value)); }
        }
    }
}

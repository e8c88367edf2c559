using System.Windows.Forms;
using Belsavia.UI.WinForm;

namespace LanroVel.Controls
{
    /// <summary>
    /// 标题 + 校正值微调框
    /// </summary>
    public class labelUpDown : UserControl
    {
        private readonly ELabel lblCaption = new ELabel { Dock = DockStyle.Top, Height = 22 };
        private readonly NumericUpDown nudValue = new NumericUpDown { Dock = DockStyle.Top, DecimalPlaces = 1 };

        public labelUpDown()
        {
            Controls.Add(nudValue);
            Controls.Add(lblCaption);
            Height = 50;
        }

        public string Caption
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = value; }
        }

        public decimal Value
        {
            get { return nudValue.Value; }
            set { nudValue.Value = System.Math.Max(nudValue.Minimum, System.Math.Min(nudValue.Maximum, value)); }
        }

        public decimal CalibrationRangMax
        {
            get { return nudValue.Maximum; }
            set { nudValue.Maximum = value; }
        }

        public decimal CalibrationRangMin
        {
            get { return nudValue.Minimum; }
            set { nudValue.Minimum = value; }
        }

        public decimal CalibrationIncrement
        {
            get { return nudValue.Increment; }
            set { nudValue.Increment = value; }
        }
    }
}

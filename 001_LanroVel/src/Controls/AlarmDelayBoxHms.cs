using System;
using System.Windows.Forms;

namespace LanroVel.Controls
{
    /// <summary>
    /// 报警延时：时、分、秒
    /// </summary>
    public class AlarmDelayBoxHms : UserControl
    {
        private readonly NumericUpDown nudHour = new NumericUpDown { Maximum = 12, Width = 42 };
        private readonly NumericUpDown nudMinute = new NumericUpDown { Maximum = 59, Width = 42 };
        private readonly NumericUpDown nudSecond = new NumericUpDown { Maximum = 50, Increment = 10, Width = 42 };

        public AlarmDelayBoxHms()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            panel.Controls.AddRange(new Control[] { nudHour, new Label { Text = ":", AutoSize = true }, nudMinute, new Label { Text = ":", AutoSize = true }, nudSecond });
            Controls.Add(panel);
            Height = 30;
        }

        /// <summary>可设置的最大小时数</summary>
        public int setMax_Hours
        {
            get { return (int)nudHour.Maximum; }
            set { nudHour.Maximum = value; }
        }

        /// <summary>延时（秒）</summary>
        public int Value
        {
            get { return (int)(nudHour.Value * 3600 + nudMinute.Value * 60 + nudSecond.Value); }
            set
            {
                nudHour.Value = Math.Min(nudHour.Maximum, value / 3600);
                nudMinute.Value = value % 3600 / 60;
                nudSecond.Value = Math.Min(nudSecond.Maximum, value % 60 / 10 * 10);
            }
        }
    }
}

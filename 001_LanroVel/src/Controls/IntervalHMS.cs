using System;
using System.Windows.Forms;

namespace LanroVel.Controls
{
    /// <summary>
    /// 记录间隔：时、分、秒
    /// </summary>
    public class IntervalHMS : UserControl
    {
        private readonly NumericUpDown nudHour = new NumericUpDown { Maximum = 99, Width = 50 };
        private readonly NumericUpDown nudMinute = new NumericUpDown { Maximum = 59, Width = 50 };
        private readonly NumericUpDown nudSecond = new NumericUpDown { Maximum = 59, Width = 50 };
        private bool setting;

        public event EventHandler SelectedChanged;

        public IntervalHMS()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            panel.Controls.AddRange(new Control[] { nudHour, new Label { Text = "H", AutoSize = true }, nudMinute, new Label { Text = "M", AutoSize = true }, nudSecond, new Label { Text = "S", AutoSize = true } });
            Controls.Add(panel);
            Height = 30;
            foreach (NumericUpDown nud in new[] { nudHour, nudMinute, nudSecond })
            {
                nud.ValueChanged += (s, e) =>
                {
                    if (!setting) SelectedChanged?.Invoke(this, e);
                };
            }
        }

        /// <summary>间隔（秒）</summary>
        public int Value
        {
            get { return (int)(nudHour.Value * 3600 + nudMinute.Value * 60 + nudSecond.Value); }
            set
            {
                setting = true;
                nudHour.Value = Math.Min(nudHour.Maximum, value / 3600);
                nudMinute.Value = value % 3600 / 60;
                nudSecond.Value = value % 60;
                setting = false;
                SelectedChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

/*
 * WinForms control that draws a battery outline with a right-anchored fill bar, or a placeholder
 * text when hidden. The Battery setter clamps the value, precomputes the bar's start and width
 * from the current control width, and invalidates. OnPaint then draws with those cached numbers. A
 * later resize is not reflected until Battery is set again.
 */
using System.Windows.Forms;
using System.Drawing;

namespace LanroVel.Controls2
{
    class EBatteryControl : UserControl
    {
        int battery = 0;
        int batteryWidth = 0;
        int batteryStart = 0;
        bool batteryVisible = false;
        public EBatteryControl()
        {
            this.Size = new Size(50, 20);
        }
        public int Battery
        {
            get { return battery; }
            set
            {
                if (value <= 0)
                {
                    battery = 0;
                    batteryWidth = 0;
                    batteryStart = 0;
                }
                else if (value >= 100)
                {
                    battery = 100;
                    // At 100 the bar spans from x = 6 to two pixels short of the right edge; at
                    // the default width of 50 it is 42 wide.
                    batteryWidth = this.Width - 6 - 2;
                    batteryStart = 2 + 4;
                }
                else
                {
                    battery = value;
                    // With the default width of 50 and a value of 50, (45 / 100 * 50) = 22.5
                    // truncates to 22, and the bar starts at 50 - 2 - 22 = 26.
                    batteryWidth = (int)((this.Width - 5d) / 100 * battery);
                    batteryStart = this.Width - 2 - batteryWidth;
                }
                Invalidate();
            }
        }
        public bool BatteryVisible
        {
            set
            {
                batteryVisible = value;
                Invalidate();
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(Color.FromArgb(240, 241, 245));
            if (batteryVisible)
            {
                // Small terminal nub at the left, with the outline drawn to its right from x = 4.
                e.Graphics.FillRectangle(Brushes.Black, 0, 5, 3, 10);
                e.Graphics.DrawRectangle(Pens.Black, 4, 0, this.Width - 5, this.Height - 1);
                e.Graphics.FillRectangle(Brushes.Black, batteryStart, 2, batteryWidth, this.Height - 4);
            }
            else
            {
                string originalStr = Consts.Default.DeviceInfoPlaceHolder;
                SizeF size = e.Graphics.MeasureString(originalStr, this.Font);
                // Centres the placeholder vertically using its measured height.
                e.Graphics.DrawString(originalStr, this.Font, Brushes.Black, 0, (this.Height - size.Height) / 2);
            }
        }
    }
}

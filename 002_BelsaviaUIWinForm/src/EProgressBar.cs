/*
 * Replaces the native progress bar drawing with custom painting. The background comes from the
 * system renderer when visual styles allow it. The filled part is a rectangle anchored at the left
 * edge, with its width set by the fraction Value/Maximum of the client width. That rectangle is
 * filled either with a linear gradient from GradientStart to GradientStop or with the solid
 * ValueColor. Each appearance setter stores its value and calls Invalidate, so the next paint
 * picks up the change.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Belsavia.UI.WinForm
{
    public class EProgressBar : ProgressBar
    {
        public EProgressBar()
        {
            // UserPaint makes WinForms call OnPaint instead of letting the native control draw
            // itself. The other two styles route all painting through one double-buffered pass to
            // reduce flicker.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            ValueColor = Theme.Current.BrandColor;
            // ShowGradient starts as true, so ValueColor has no visible effect until it is turned
            // off.
            ShowGradient = true;
            GradientStart = StringEx.ToColor("#4B70EC");
            GradientStop = StringEx.ToColor("#009CFF");
        }
        private Color _valueColor;
        [System.ComponentModel.Description("进度条颜色（启用渐变色时无效）")]
        [System.ComponentModel.Category("UI")]
        public Color ValueColor
        {
            get { return _valueColor; }
            set { _valueColor = value; Invalidate(); }
        }

        private bool _showGradient;
        [System.ComponentModel.Description("是否显示渐变色")]
        [System.ComponentModel.Category("UI")]
        public bool ShowGradient
        {
            get { return _showGradient; }
            set { _showGradient = value; Invalidate(); }
        }

        private Color _gradientStart;
        [System.ComponentModel.Description("渐变色起始颜色")]
        [System.ComponentModel.Category("UI")]
        public Color GradientStart
        {
            get { return _gradientStart; }
            set { _gradientStart = value; Invalidate(); }
        }

        private Color _gradientStop;
        [System.ComponentModel.Description("渐变色结束颜色")]
        [System.ComponentModel.Category("UI")]
        public Color GradientStop
        {
            get { return _gradientStop; }
            set { _gradientStop = value; Invalidate(); }
        }

        private LinearGradientMode _linearGradientMode;
        [System.ComponentModel.Description("渐变色方向")]
        [System.ComponentModel.Category("UI")]
        public LinearGradientMode LinearGradientMode
        {
            get { return _linearGradientMode; }
            set { _linearGradientMode = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle barRect = this.ClientRectangle;
            // Example: client width 200, Value 30, Maximum 100 gives 200 * 0.3 = 60 px filled; the
            // cast truncates any fraction.
            barRect.Width = (int)(barRect.Width * ((double)Value / (double)Maximum));
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            if (ProgressBarRenderer.IsSupported)
            {
                ProgressBarRenderer.DrawHorizontalBar(e.Graphics, this.ClientRectangle);
            }
            // At Value 0 the width is 0 and nothing is filled, which also keeps
            // LinearGradientBrush from being given an empty rectangle.
            if (barRect.Width > 0 && barRect.Height > 0)
            {
                if (ShowGradient)
                {
                    // The gradient is stretched over the filled rectangle only, not the whole
                    // control, so the full start-to-stop range is visible at every value.
                    using (Brush brush = new LinearGradientBrush(barRect, GradientStart, GradientStop, LinearGradientMode))
                    {
                        e.Graphics.FillRectangle(brush, barRect);
                    }
                }
                else
                {
                    e.Graphics.FillRectangle(ValueColor.ToBrush(), barRect);
                }
            }
        }
    }
}

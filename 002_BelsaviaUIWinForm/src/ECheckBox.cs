/*
 * Draws a check box that keeps ECheckButton's toggling but paints a square box with a tick on the
 * left and the text beside it. It replaces the parent's defaults with transparent, borderless
 * ones, and it paints both box and text in OnPaintText.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Image = System.Drawing.Image;
using Belsavia.UI.WinForm.Properties;

namespace Belsavia.UI.WinForm
{
    public class ECheckBox : ECheckButton
    {
        private Color _checkColor;

        [Description("选中时颜色填充"), Category("UI")]
        public Color CheckColor
        {
            get { return _checkColor; }
            set
            {
                if (_checkColor != value)
                {
                    _checkColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The base is not called. Empty hover, pressed and checked colors make the color getters
        /// fall through to BackColor and BorderColor in every state.
        /// </summary>
        protected override void SetDefault()
        {
            this.Size = new Size(80, 28);
            Cursor = Cursors.Hand;
            ShowText = true;
            LineAlignment = StringAlignment.Center;
            TextAlignment = StringAlignment.Near;
            BackColor = Color.Transparent;
            BorderColor = Theme.Current.BorderColor;
            BorderThickness = new Padding(0);
            CornerRadius = new CornerRadius(0);
            CheckColor = Theme.Current.BrandColor;

            BorderColorHover = Color.Empty;
            BorderColorPressed = Color.Empty;
            BackColorHover = Color.Empty;
            BackColorPressed = Color.Empty;
            BackColorChecked = Color.Empty;
        }

        protected override void OnPaintText(PaintEventArgs e)
        {
            var rect = ClientRectangle.Margin(BorderThickness);
            // The box takes a square strip on the left as wide as rect is tall, and the text gets
            // the rest. The box is then shrunk by 8 on every side. For example, an 80x28 client
            // with no border gives text 52 wide from x 28 and a 12x12 box at (8,8).
            var textRect = rect.Margin(rect.Height, 0, 0, 0);
            var boxRect = rect.Margin(0, 0, textRect.Width, 0).Margin(8);

            StringFormat format = new StringFormat
            {
                Alignment = TextAlignment,
                LineAlignment = LineAlignment,
                FormatFlags = StringFormatFlags.NoWrap,
            };

            e.Graphics.DrawString(Text, Font, ForeColor.ToBrush(), textRect, format);

            e.Graphics.DrawRoundRectangle(BorderColor.ToPen(), boxRect, CornerRadius);

            if (Checked)
            {
                Rectangle tickRect = boxRect.Margin(2);
                GraphicsPath tickPath = new GraphicsPath();
                // The tick runs from the left middle down to one third across at three quarters
                // height, then up to the right edge at one quarter height. With the 12x12 box
                // above, tickRect is 8x8 at (10,10), giving points (10,14), (12,16) and (18,12).
                tickPath.AddLine(tickRect.X, tickRect.Y + tickRect.Height / 2, tickRect.X + tickRect.Width / 3, tickRect.Y + tickRect.Height * 3 / 4);
                tickPath.AddLine(tickRect.X + tickRect.Width / 3, tickRect.Y + tickRect.Height * 3 / 4, tickRect.X + tickRect.Width, tickRect.Y + tickRect.Height / 4);
                e.Graphics.DrawPath(CheckColor.ToPen(2), tickPath);
            }
        }
    }
}

/*
 * Shows a radio choice as a small round indicator at the left with the text beside it. SetDefault
 * gives a transparent, borderless, fully rounded look and sets the inherited hover, pressed and
 * checked colours to Color.Empty. OnPaintText splits the client area into a square indicator cell
 * and a text area. It draws the text, the indicator outline and, when Checked, a filled inner dot,
 * all in CheckColor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Belsavia.UI.WinForm
{
    public class ERadioBox : ERadioButton
    {
        protected override void SetDefault()
        {
            Size = new Size(80, 28);
            Cursor = Cursors.Hand;
            ShowText = true;
            LineAlignment = StringAlignment.Center;
            TextAlignment = StringAlignment.Near;

            BackColor = Color.Transparent;
            BorderColor = Color.Empty;
            BorderThickness = new Padding(0);
            // A radius of 100 is larger than half of any small box, and ToRoundRectangle clamps
            // each corner to half the shorter side, so the indicator comes out as a circle.
            base.CornerRadius = new CornerRadius(100);

            CheckColor = Theme.Current.BrandColor;

            BorderColorHover = Color.Empty;
            BorderColorPressed = Color.Empty;
            BackColorHover = Color.Empty;
            BackColorPressed = Color.Empty;
            BackColorChecked = Color.Empty;
        }

        private Color _checkColor;
        public Color CheckColor
        {
            get { return _checkColor; }
            set
            {
                // Repaints only when the colour actually changes.
                if (_checkColor != value)
                {
                    _checkColor = value;
                    Invalidate();
                }
            }
        }

        protected override void OnPaintText(PaintEventArgs e)
        {
            Rectangle rect = ClientRectangle.Margin(BorderThickness);
            // Example with the default 80x28 size and no border: textRect starts 28 px in and is
            // 52 wide. Removing those 52 px from the right leaves a 28x28 cell, and Margin(8)
            // shrinks it to a 12x12 indicator at (8,8).
            Rectangle textRect = rect.Margin(rect.Height, 0, 0, 0);
            Rectangle checkRect = rect.Margin(0, 0, textRect.Width, 0).Margin(8);

            StringFormat format = new StringFormat()
            {
                Alignment = TextAlignment,
                LineAlignment = LineAlignment
            };
            e.Graphics.DrawString(Text, Font, ForeColor.ToBrush(), textRect, format);

            e.Graphics.DrawRoundRectangle(CheckColor.ToPen(1), checkRect, CornerRadius);
            if (Checked)
            {
                // The checked dot sits 2 px inside the outline, 8x8 in the default case.
                Rectangle iRect = checkRect.Margin(2);
                e.Graphics.FillRoundRectangle(CheckColor, iRect, CornerRadius);
            }
        }
    }
}

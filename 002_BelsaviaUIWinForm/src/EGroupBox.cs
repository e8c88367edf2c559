/*
 * Container control that draws only a rounded border carrying its Text. The designer attribute
 * lets child controls be dropped into it at design time.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Image = System.Drawing.Image;

namespace Belsavia.UI.WinForm
{
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public class EGroupBox : EControl
    {
        public EGroupBox()
        {
        }

        /// <summary>
        /// The base SetDefault is not called and ShowText stays false, so OnPaintText never runs
        /// and the text comes only from the border drawing.
        /// </summary>
        protected override void SetDefault()
        {
            this.Size = new Size(200, 200);
            BorderColor = Theme.Current.GroupBoxBorderColor;
            BorderThickness = Theme.Current.BorderThickness;
            CornerRadius = Theme.Current.CornerRadius;
        }

        protected override void OnPaintBack(PaintEventArgs pevent, Rectangle rect, Rectangle innerRect)
        {
            Color borderColor = GetCurrentBorderColor();
            // With a zero BorderThickness, neither the border nor the text is drawn.
            if (BorderThickness != Padding.Empty) // 绘制边框
            {
                pevent.Graphics.DrawRoundRectangleWithText(borderColor, rect, innerRect, CornerRadius, Text, Font, ForeColor.ToBrush(), 8);
            }
        }
    }
}

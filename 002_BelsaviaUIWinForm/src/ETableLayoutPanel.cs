/*
 * Turns on user painting and double buffering in the constructor to reduce flicker when cells
 * redraw; SetDoubleBuffer is virtual so a subclass can change the style set.
 */
using System.Windows.Forms;

namespace Belsavia.UI.WinForm
{
    public class ETableLayoutPanel : TableLayoutPanel
    {
        public ETableLayoutPanel()
        {
            SetDoubleBuffer();
        }
        protected virtual void SetDoubleBuffer()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}

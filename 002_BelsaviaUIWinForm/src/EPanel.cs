/*
 * Panel with the same double-buffered user-paint styles as EControl, set in its constructor
 * through an overridable SetDoubleBuffer. It adds no drawing of its own.
 */
using System.Windows.Forms;

namespace Belsavia.UI.WinForm
{
    public class EPanel : Panel
    {

        public EPanel()
        {
            SetDoubleBuffer();
        }

        protected virtual void SetDoubleBuffer()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}

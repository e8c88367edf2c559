/*
 * Transparent text label. These assignments run after EControl's SetDefault and override its white
 * BackColor.
 */
using System.Drawing;
using System.Windows.Forms;
using Image = System.Drawing.Image;

namespace Belsavia.UI.WinForm
{
    public class ELabel : EControl
    {
        public ELabel()
        {
            ShowText = true;
            LineAlignment = StringAlignment.Center;
            BackColor = Color.Transparent;
        }
    }
}

/*
 * Draws its own tab strip and leaves the native tab look unused. Each paint fills the background
 * with BackColor and draws a thin baseline across the full width under the header row. It then
 * writes every caption in the caption font. The selected tab gets its caption in
 * TabLineSelectedColor and a thicker underline that spans only the measured caption text. Control
 * styles plus WS_EX_COMPOSITED double-buffer the painting to limit flicker. Every appearance
 * setter calls Invalidate. At runtime, OnLayout pushes BackColor onto every TabPage so the pages
 * match the strip.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belsavia.UI.WinForm
{
    public class ETabControl : TabControl
    {
        /// <summary>
        /// Used both to draw captions and to measure the selected caption's underline width, so
        /// both follow the same font.
        /// </summary>
        private Font _tabPageCaptonFont = new Font("Arial", 10.5F);

        public ETabControl()
        {
            // Virtual and called from the constructor, so a subclass override runs before the
            // subclass's own constructor body.
            SetDoubleBuffer();
            BackColor = Color.Transparent;
            TabLineColor = Theme.Current.BorderColor;
            TabLineSelectedColor = Theme.Current.BrandColor;
            TabLineThickness = 1; TabLineSelectedThickness = 3;
            // TabControl.Padding is the extra space around each caption: 10 px horizontally and 5
            // px vertically here.
            Padding = new Point(10, 5);
            base.Multiline = true;
        }

        protected virtual void SetDoubleBuffer()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Makes Windows paint the window and its children bottom-to-top with double
                // buffering.
                cp.ExStyle |= 0x02000000;  // WS_EX_COMPOSITED
                return cp;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(BackColor.ToBrush(), ClientRectangle);
            if (TabCount > 0)
            {
                // With no selection (SelectedIndex -1) the first tab sets the baseline height; in
                // multiline mode the line sits under that tab's row.
                int index = SelectedIndex >= 0 ? SelectedIndex : 0;
                var rect = GetTabRect(index);
                e.Graphics.DrawLine(TabLineColor.ToPen(TabLineThickness), ClientRectangle.X, rect.Y + rect.Height, ClientRectangle.X + ClientRectangle.Width, rect.Y + rect.Height);
            }
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            for (int i = 0; i < TabCount; i++)
            {
                TabPage page = TabPages[i];
                var rect = GetTabRect(i);
                if (SelectedIndex == i)
                {
                    // Raises the thick line by half the extra thickness so its lower edge lines up
                    // with the baseline's. Example: 3 vs 1 gives dif 2 and y = bottom - 1. The 3
                    // px pen then covers bottom-2.5 to bottom+0.5, ending where the 1 px baseline
                    // at bottom ends.
                    int dif = TabLineSelectedThickness - TabLineThickness;
                    if (dif < 0) dif = 0;
                    // The underline length comes from the trimmed caption measured in the caption
                    // font, so it spans the text rather than the whole tab rectangle.
                    int width = Convert.ToInt32(e.Graphics.MeasureString(page.Text.Trim(), _tabPageCaptonFont).Width);
                    int x1 = rect.X, x2 = rect.X + width - 2;
                    int y = rect.Y + rect.Height - dif / 2;
                    e.Graphics.DrawLine(TabLineSelectedColor.ToPen(TabLineSelectedThickness), x1, y, x2, y);
                    // Near alignment puts the caption at the top-left of the tab rectangle.
                    e.Graphics.DrawString(page.Text, _tabPageCaptonFont, TabLineSelectedColor.ToBrush(), rect, sf);
                }
                else e.Graphics.DrawString(page.Text, _tabPageCaptonFont, page.ForeColor.ToBrush(), rect, sf);

            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Skips the page recolouring in the designer.
            if (DesignMode) return;
            for (int i = 0; i < TabCount; i++)
            {
                TabPages[i].BackColor = BackColor;
            }
        }

        /// <summary>
        /// Stored in its own field and never handed to the base property; OnPaint and OnLayout read
        /// it from here.
        /// </summary>
        private Color _color;
        [Browsable(true)]
        public override Color BackColor
        {
            get { return _color; }
            set
            {
                _color = value;
                Invalidate();
            }
        }
        private Color _tabLineColor;
        public Color TabLineColor
        {
            get { return _tabLineColor; }
            set
            {
                _tabLineColor = value;
                Invalidate();
            }
        }
        private Color _tabLineSelectedColor;
        public Color TabLineSelectedColor
        {
            get { return _tabLineSelectedColor; }
            set
            {
                _tabLineSelectedColor = value;
                Invalidate();
            }
        }

        private int _tabLineThickness;
        public int TabLineThickness
        {
            get { return _tabLineThickness; }
            set
            {
                _tabLineThickness = value;
                Invalidate();
            }
        }
        private int _tabLineSelectedThickness;
        public int TabLineSelectedThickness
        {
            get { return _tabLineSelectedThickness; }
            set
            {
                _tabLineSelectedThickness = value;
                Invalidate();
            }
        }
        public Font TabPageCaptonFont
        {
            get { return _tabPageCaptonFont; }
            set
            {
                _tabPageCaptonFont = value;
                Invalidate();
            }
        }
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace LanroVel.Controls
{
    /// <summary>
    /// 曲线图例：一段曲线颜色的线和说明文字
    /// </summary>
    public class LableAndText : UserControl
    {
        private Color curveColour = Color.Black;
        private string curveText = "";

        public LableAndText()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Size = new Size(120, 20);
            Margin = new Padding(0, 0, 10, 0);
        }

        /// <summary>
        /// 曲线颜色
        /// </summary>
        public Color CurveColour
        {
            get { return curveColour; }
            set { curveColour = value; Invalidate(); }
        }

        /// <summary>
        /// 说明文字
        /// </summary>
        public string CurveText
        {
            get { return curveText; }
            set
            {
                curveText = value ?? "";
                Width = 30 + TextRenderer.MeasureText(curveText, Font).Width;
                Invalidate();
            }
        }

        /// <summary>
        /// 是否画出曲线颜色的线
        /// </summary>
        public bool ShowCurver { get; set; } = true;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ShowCurver)
            {
                using (Pen pen = new Pen(CurveColour, 2))
                {
                    e.Graphics.DrawLine(pen, 2, Height / 2, 24, Height / 2);
                }
            }
            TextRenderer.DrawText(e.Graphics, CurveText, Font, new Rectangle(ShowCurver ? 28 : 0, 0, Width, Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
}

namespace LanroVel.Controls2
{
    /// <summary>
    /// 曲线图例（LanroVel.Controls.LableAndText 在 Controls2 下的名称）
    /// </summary>
    public class ELableAndText : Controls.LableAndText
    {
    }
}

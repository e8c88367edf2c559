using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace MarkControl
{
    /// <summary>
    /// 曲线图上的标注：一个箭头和一个可输入文字的文本框
    /// </summary>
    public class markControl : Control
    {
        /// <summary>
        /// 标注的配置，用于把标注画到图片上
        /// </summary>
        public class mrakControlCFG
        {
            /// <summary>
            /// 方向：0 右下，1 左下，2 右上，3 左上（文本框在箭头起点一侧）
            /// </summary>
            public int direction;
            /// <summary>
            /// 标注在父控件中的位置
            /// </summary>
            public Point parentPoint;
            /// <summary>
            /// 箭头起点、终点（标注内坐标）
            /// </summary>
            public Point arrStart;
            public Point arrStop;
            public int txtWidth;
            public int txtHeight;
            public List<string> txtList;
            public int fontHeight;
        }

        /// <summary>
        /// 删除标注（文本框为空时按 Delete 键）
        /// </summary>
        public event Action eventDelete;

        private const int MinWidth = 60;
        private const int MinHeight = 30;
        private readonly int direction;
        private readonly RichTextBox txtMark = new RichTextBox();

        /// <param name="h">高度，不足最小值或超出父控件时调整</param>
        /// <param name="w">宽度，不足最小值或超出父控件时调整</param>
        /// <param name="start">标注左上角</param>
        /// <param name="end">鼠标松开的位置</param>
        /// <param name="direction">方向</param>
        /// <param name="parentSize">父控件大小</param>
        public markControl(ref int h, ref int w, Point start, Point end, int direction, Size parentSize)
        {
            this.direction = direction;
            w = Math.Max(MinWidth, Math.Min(w, parentSize.Width - start.X));
            h = Math.Max(MinHeight, Math.Min(h, parentSize.Height - start.Y));
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = Color.Transparent;
            Size = new Size(w, h);

            txtMark.BorderStyle = BorderStyle.FixedSingle;
            txtMark.ForeColor = Color.Red;
            txtMark.Font = new Font("Arial", 8);
            txtMark.ScrollBars = RichTextBoxScrollBars.None;
            txtMark.Size = new Size(Math.Min(100, w), Math.Min(40, h));
            txtMark.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Delete && txtMark.TextLength == 0)
                {
                    eventDelete?.Invoke();
                }
            };
            Controls.Add(txtMark);
            placeText();
        }

        public mrakControlCFG CFG
        {
            get
            {
                return new mrakControlCFG
                {
                    direction = direction,
                    parentPoint = Location,
                    arrStart = corner(direction),
                    arrStop = corner(3 - direction),
                    txtWidth = txtMark.Width,
                    txtHeight = txtMark.Height,
                    txtList = txtMark.Lines.ToList(),
                    fontHeight = txtMark.Font.Height,
                };
            }
        }

        /// <summary>
        /// 方向对应的角：0 左上，1 右上，2 左下，3 右下
        /// </summary>
        private Point corner(int d)
        {
            return new Point(d == 1 || d == 3 ? Width - 1 : 0, d >= 2 ? Height - 1 : 0);
        }

        private void placeText()
        {
            Point p = corner(direction);
            txtMark.Location = new Point(p.X == 0 ? 0 : Width - txtMark.Width, p.Y == 0 ? 0 : Height - txtMark.Height);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            placeText();
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            txtMark.Focus();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(Color.Red, 2f) { CustomEndCap = new AdjustableArrowCap(4, 4, false) })
            {
                e.Graphics.DrawLine(pen, corner(direction), corner(3 - direction));
            }
        }
    }
}

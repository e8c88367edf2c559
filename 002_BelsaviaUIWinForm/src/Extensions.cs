/*
 * Shared drawing helpers. ColorEx builds brushes and pens, composites one colour over another and
 * sets alpha. RectangleEx shrinks rectangles and builds rounded-corner paths, including a frame
 * whose top edge opens for a caption. GraphicsEx draws or fills those paths. StringEx parses hex
 * colour strings. A typical control computes a rectangle with Margin, turns it into a path with
 * ToRoundRectangle and draws it with a brush or pen from ToBrush or ToPen. Those two return a new
 * GDI+ object on every call.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Belsavia.UI.WinForm
{
    public static class ColorEx
    {
        public static Brush ToBrush(this Color color)
        {
            return new SolidBrush(color);
        }
        public static Pen ToPen(this Color color, float width = 1F)
        {
            // The pen is built from a freshly created solid brush of the same colour.
            return new Pen(color.ToBrush(), width);
        }
        /// <summary>
        /// Composites value over source with the standard "over" rule. Example: opaque white source
        /// and black value with alpha 128 give alpha 1 and about 127 per channel, so the result is
        /// mid grey.
        /// </summary>
        public static Color Blend(this Color source, Color value)
        {
            float sa1 = source.A / 255f;
            float sa2 = value.A / 255f;
            // Result alpha: the two alphas combined, each covering what the other leaves
            // uncovered.
            float da = sa1 + sa2 - sa1 * sa2;

            float sr1 = source.R / 255f;
            float sr2 = value.R / 255f;
            float sg1 = source.G / 255f;
            float sg2 = value.G / 255f;
            float sb1 = source.B / 255f;
            float sb2 = value.B / 255f;

            // Each channel is weighted by its own alpha, with source limited to what value leaves
            // visible, then divided by the result alpha to un-premultiply.
            float dr = sr2 * sa2 / da + sr1 * sa1 * (1 - sa2) / da;
            float dg = sg2 * sa2 / da + sg1 * sa1 * (1 - sa2) / da;
            float db = sb2 * sa2 / da + sb1 * sa1 * (1 - sa2) / da;

            // The byte casts truncate rather than round.
            return Color.FromArgb((byte)(da * 255), (byte)(dr * 255), (byte)(dg * 255), (byte)(db * 255));

        }

        /// <summary>
        /// 两种颜色进行叠加
        /// </summary>
        /// <param name="source"></param>
        /// <param name="hexValue"></param>
        /// <param name="opacity"></param>
        /// <returns></returns>
        public static Color Blend(this Color source, string hexValue, float opacity)
        {
            // The hex string is parsed with its alpha replaced by the opacity, clamped to 0..1,
            // before compositing.
            return source.Blend(hexValue.ToOpacityColor(opacity));
        }
        /// <summary>
        /// 设置透明度
        /// </summary>
        /// <param name="source"></param>
        /// <param name="opacity">0到1</param>
        /// <returns></returns>
        public static Color SetOpacity(this Color source, float opacity)
        {
            // Keeps RGB and sets alpha to opacity * 255 truncated, so 0.5 gives 127.
            return Color.FromArgb((byte)(opacity * 255), source);
        }

    }
    public static class GraphicsEx
    {
        public static void SetHighQuality(this Graphics g)
        {
            // Antialiased edges and high-quality image scaling; SetDefaultQuality restores both
            // settings.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.High;
        }
        public static void SetDefaultQuality(this Graphics g)
        {
            g.SmoothingMode = SmoothingMode.Default;
            g.InterpolationMode = InterpolationMode.Default;
        }
        public static void DrawRoundRectangle(this Graphics g, Pen pen, Rectangle rect, CornerRadius radius)
        {
            g.DrawPath(pen, rect.ToRoundRectangle(radius));
        }
        public static void DrawRoundRectangle(this Graphics g, Pen pen, Rectangle rect, Rectangle innerRect, CornerRadius radius)
        {
            // Draws both the outer and the inner rounded outlines of the ring path.
            g.DrawPath(pen, rect.ToRoundRectangle(innerRect, radius));
        }
        public static void FillRoundRectangle(this Graphics g, Color color, Rectangle rect, CornerRadius radius)
        {
            g.FillPath(color.ToBrush(), rect.ToRoundRectangle(radius));
        }
        public static void FillRoundRectangle(this Graphics g, Color color, Rectangle rect, Rectangle innerRect, CornerRadius radius)
        {
            // The hole is widened by 1 px on each side before filling. The same path is then
            // stroked with a 1 px pen, which covers the ring's edges.
            var path = rect.ToRoundRectangle(innerRect.Margin(-1), radius);
            g.FillPath(color.ToBrush(), path);
            g.DrawPath(color.ToPen(), path);
        }
        public static void DrawRoundRectangleWithText(this Graphics g, Color color, Rectangle rectangle, Rectangle innerRectangle, CornerRadius radius, string text, Font font, Brush fontBrush, int textLeft)
        {
            // textRect comes back from the path builder and places the caption in the gap cut into
            // the top edge.
            var path = rectangle.ToRoundRectangleWithText(innerRectangle.Margin(-1), radius, text, font, textLeft, out RectangleF textRect);
            g.FillPath(color.ToBrush(), path);
            g.DrawPath(color.ToPen(), path);
            // Drawn after the fill and stroke so the caption sits on top of the frame.
            g.DrawString(text, font, fontBrush, textRect);
        }
    }
    public static class RectangleEx
    {
        /// <summary>
        /// 从Rect的中心点向上下左右四个方向收缩
        /// </summary>
        /// <param name="source"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static Rectangle Margin(this Rectangle source, int val)
        {
            // Example: Rectangle(0,0,80,28).Margin(8) gives (8,8,64,12).
            return Margin(source, val, val, val, val);
        }
        /// <summary>
        /// 从Rect的中心点向矩形的左侧和上方移动left和top，向矩形的右侧和下方移动right和bottom
        /// </summary>
        /// <param name="source"></param>
        /// <param name="left"></param>
        /// <param name="top"></param>
        /// <param name="right"></param>
        /// <param name="bottom"></param>
        /// <returns></returns>
        public static Rectangle Margin(this Rectangle source, int left, int top, int right, int bottom)
        {
            // Positive values shrink and negative values grow. Nothing is clamped, so margins
            // larger than the size give a negative width or height.
            return new Rectangle(source.X + left, source.Y + top, source.Width - right - left, source.Height - bottom - top);
        }

        public static Rectangle Margin(this Rectangle source, Padding thickness)
        {
            // Same arithmetic as the four-int overload, taking each side from a Padding.
            return new Rectangle(source.X + thickness.Left, source.Y + thickness.Top, source.Width - thickness.Right - thickness.Left, source.Height - thickness.Bottom - thickness.Top);
        }
        /// <summary>
        /// 生成一个圆角的路劲
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static GraphicsPath ToRoundRectangle(this Rectangle rectangle, CornerRadius radius)
        {
            //处理一下,保证至少有一边是直的
            var max = rectangle.Width > rectangle.Height ? rectangle.Height / 2 : rectangle.Width / 2;
            // Each corner radius is capped at half the shorter side. Example: an 80x28 rectangle
            // with radius 100 gets 14 on every corner, a pill with straight top and bottom; a
            // 12x12 square gets 6, a circle.
            var topLeft = radius.TopLeft > max ? max : radius.TopLeft;
            var topRight = radius.TopRight > max ? max : radius.TopRight;
            var bottomRight = radius.BottomRight > max ? max : radius.BottomRight;
            var bottomLeft = radius.BottomLeft > max ? max : radius.BottomLeft;

            GraphicsPath path = new GraphicsPath();
            // The outline runs clockwise from the lower end of the left side. Each side is a line
            // and each corner a quarter arc in a 2r box, and GraphicsPath joins consecutive
            // segments.
            path.AddLine(new Point(rectangle.X, rectangle.Bottom - bottomLeft), new Point(rectangle.X, rectangle.Y + topLeft));
            if (topLeft > 0)
            {
                var r = topLeft * 2;
                // Start 180 with sweep 90 traces the top-left quarter, from the left side up to
                // the top edge.
                path.AddArc(new Rectangle(rectangle.X, rectangle.Y, r, r), 180, 90);
            }
            path.AddLine(new Point(rectangle.X + topLeft, rectangle.Y), new Point(rectangle.Right - topRight, rectangle.Y));
            if (topRight > 0)
            {
                var r = topRight * 2;
                path.AddArc(new Rectangle(rectangle.Right - r, rectangle.Y, r, r), 270, 90);
            }
            path.AddLine(new Point(rectangle.Right, rectangle.Y + topRight), new Point(rectangle.Right, rectangle.Bottom - bottomRight));
            if (bottomRight > 0)
            {
                var r = bottomRight * 2;
                path.AddArc(new Rectangle(rectangle.Right - r, rectangle.Bottom - r, r, r), 0, 90);
            }
            path.AddLine(new Point(rectangle.Right - bottomRight, rectangle.Bottom), new Point(rectangle.X + bottomLeft, rectangle.Bottom));
            if (bottomLeft > 0)
            {
                var r = bottomLeft * 2;
                path.AddArc(new Rectangle(rectangle.X, rectangle.Bottom - r, r, r), 90, 90);
            }
            // The last arc ends on the starting point, so the outline closes without an explicit
            // CloseFigure.
            return path;
        }
        /// <summary>
        /// 生成一个空心圆角的Path
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="innerRectangle"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static GraphicsPath ToRoundRectangle(this Rectangle rectangle, Rectangle innerRectangle, CornerRadius radius)
        {
            var path = new GraphicsPath();
            // Outer and inner outlines run in the same direction; under the default alternate fill
            // mode, points inside both are crossed twice and stay unfilled, so filling gives a
            // ring.
            path.AddPath(rectangle.ToRoundRectangle(radius), true);
            path.AddPath(innerRectangle.ToRoundRectangle(radius), true);
            return path;
        }
        /// <summary>
        /// 生成一个圆角的路劲带一个标题
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="innerRectangle"></param>
        /// <param name="radius"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="textLeft"></param>
        /// <returns></returns>
        public static GraphicsPath ToRoundRectangleWithText(this Rectangle rectangle, Rectangle innerRectangle, CornerRadius radius, string text, Font font, int textLeft, out RectangleF textRect)
        {
            SizeF textSize = SizeF.Empty;
            // Text is measured on a throwaway bitmap the size of the rectangle, so a zero-size
            // rectangle makes the Bitmap constructor throw.
            using (var b = new Bitmap(rectangle.Size.Width, rectangle.Size.Height))
            {
                using (var g = Graphics.FromImage(b))
                {
                    textSize = g.MeasureString(text, font);
                }
            }
            // Both rectangles move their top down by half the text height so the frame's top edge
            // runs through the caption's vertical middle. Example: text 18 high moves the top down
            // 9.
            var rect = rectangle.Margin(0, (int)textSize.Height / 2, 0, 0);
            var inRect = innerRectangle.Margin(0, (int)textSize.Height / 2, 0, 0);

            //处理一下,保证至少有一边是直的
            var max = rect.Width > rect.Height ? rect.Height / 2 : rect.Width / 2;
            var topLeft = radius.TopLeft > max ? max : radius.TopLeft;
            var topRight = radius.TopRight > max ? max : radius.TopRight;
            var bottomRight = radius.BottomRight > max ? max : radius.BottomRight;
            var bottomLeft = radius.BottomLeft > max ? max : radius.BottomLeft;

            var path = new GraphicsPath();
            path.AddLine(new Point(rect.X, rect.Bottom - bottomLeft), new Point(rect.X, rect.Y + topLeft));//左侧直线Outer
            if (topLeft > 0)
            {
                var r = topLeft * 2;
                path.AddArc(new Rectangle(rect.X, rect.Y, r, r), 180, 90);//左上角
            }

            #region 顶部直线相关
            // rect.X cancels, so these are inRect.X + topLeft and then textLeft and the text width
            // further right. Example: inRect.X 10, topLeft 4, textLeft 6, width 40 gives 14, 20,
            // 60, each capped at the right edge before the corner.
            var pointStartX1 = rect.X + topLeft + inRect.X - rect.X;//左侧
            var pointStartX2 = rect.X + topLeft + textLeft + inRect.X - rect.X;
            var pointStartX3 = rect.X + topLeft + textLeft + (int)textSize.Width + inRect.X - rect.X;
            var rightMax = rect.Right - topRight;
            if (pointStartX1 > rightMax) pointStartX1 = rightMax;
            if (pointStartX2 > rightMax) pointStartX2 = rightMax;
            if (pointStartX3 > rightMax) pointStartX3 = rightMax;

            // Same x values as the outer points before capping; only the cap differs, using the
            // inner rectangle's right edge.
            var pointEndX1 = inRect.X + topLeft;//左侧
            var pointEndX2 = inRect.X + topLeft + textLeft;
            var pointEndX3 = inRect.X + topLeft + textLeft + (int)textSize.Width;
            var rightMax2 = inRect.Right - topRight;
            if (pointEndX1 > rightMax2) pointEndX1 = rightMax2;
            if (pointEndX2 > rightMax2) pointEndX2 = rightMax2;
            if (pointEndX3 > rightMax2) pointEndX3 = rightMax2;

            // The top band is drawn from X1 to X2, then cut down to the inner edge at X2 and back
            // along it. The span between X2 and X3 stays open for the caption.
            path.AddLine(new Point(pointStartX1, rect.Y), new Point(pointStartX2, rect.Y));//Text左侧
            path.AddLine(new Point(pointStartX2, rect.Y), new Point(pointEndX2, inRect.Y));//InText左侧
            path.AddLine(new Point(pointEndX2, inRect.Y), new Point(pointEndX1, inRect.Y));//InText右侧
            if (topLeft > 0)
            {
                var r = topLeft * 2;
                // Negative sweeps trace the inner outline in the reverse direction from the outer
                // one.
                path.AddArc(new Rectangle(inRect.X, inRect.Y, r, r), 270, -90);//左上角
            }
            #endregion

            path.AddLine(new Point(inRect.X, inRect.Y + topLeft), new Point(inRect.X, inRect.Bottom - bottomLeft));

            if (bottomLeft > 0)
            {
                var r = bottomLeft * 2;
                path.AddArc(new Rectangle(inRect.X, inRect.Bottom - r, r, r), 180, -90);//左下角
            }
            path.AddLine(new Point(inRect.Right - bottomRight, inRect.Bottom), new Point(inRect.X + bottomLeft, inRect.Bottom));
            if (bottomRight > 0)
            {
                var r = bottomRight * 2;
                path.AddArc(new Rectangle(inRect.Right - r, inRect.Bottom - r, r, r), -270, -90);//右下角
            }

            path.AddLine(new Point(inRect.Right, inRect.Bottom - bottomRight), new Point(inRect.Right, inRect.Y + topRight));//Inner右侧直线

            #region 顶部直线相关
            if (topRight > 0)
            {
                var r = topRight * 2;
                path.AddArc(new Rectangle(inRect.Right - r, inRect.Y, r, r), 0, -90);//右上角
            }

            // Mirror of the left side of the gap: along the inner top to X3, up to the outer top
            // at X3, then on to the right corner.
            path.AddLine(new Point(rightMax2, inRect.Y), new Point(pointEndX3, inRect.Y));//InText右侧直线
            path.AddLine(new Point(pointEndX3, inRect.Y), new Point(pointStartX3, rect.Y));//Text右侧直线
            path.AddLine(new Point(pointStartX3, rect.Y), new Point(rightMax, rect.Y));//Text右直线
            #endregion


            if (topRight > 0)
            {
                var r = topRight * 2;
                path.AddArc(new Rectangle(rect.Right - r, rect.Y, r, r), 270, 90);//右上角
            }
            // The caption box starts at X2 and sits half its height above the shifted top, so its
            // top meets the original rectangle's top. Example: rectangle.Y 0 and text height 18
            // give rect.Y 9 and textRect.Y 0.
            textRect = new RectangleF(pointStartX2, rect.Y - textSize.Height / 2, textSize.Width, textSize.Height);
            path.AddLine(new Point(rect.Right, rect.Y + topRight), new Point(rect.Right, rect.Bottom - bottomRight));

            if (bottomRight > 0)
            {
                var r = bottomRight * 2;
                path.AddArc(new Rectangle(rect.Right - r, rect.Bottom - r, r, r), 0, 90);//右下角
            }
            path.AddLine(new Point(rect.Right - bottomRight, rect.Bottom), new Point(rect.X + bottomLeft, rect.Bottom));
            if (bottomLeft > 0)
            {
                var r = bottomLeft * 2;
                path.AddArc(new Rectangle(rect.X, rect.Bottom - r, r, r), 90, 90);//左下角
            }

            return path;
        }
    }
    public static class StringEx
    {
        public static Color ToColor(this string value)
        {
            // Transparent is returned when the string is not a recognised hex colour.
            return value.ToColor(Color.Transparent);
        }
        public static Color ToColor(this string value, Color defaultColor)
        {
            // Six digits give opaque RGB; for example "#FF0000" becomes alpha 255, red 255, green
            // 0, blue 0.
            if (Regex.IsMatch(value, "^#[A-Fa-f0-9]{6}$"))//带#6位
            {
                return Color.FromArgb(byte.Parse(value.Substring(1, 2), System.Globalization.NumberStyles.AllowHexSpecifier),
                    byte.Parse(value.Substring(3, 2), System.Globalization.NumberStyles.AllowHexSpecifier),
                    byte.Parse(value.Substring(5, 2), System.Globalization.NumberStyles.AllowHexSpecifier));
            }
            else if (Regex.IsMatch(value, "^#[A-Fa-f0-9]{8}$"))//带#8位
            {
                // With eight digits the first pair is alpha; for example "#80FF0000" is alpha 128
                // red.
                return Color.FromArgb(byte.Parse(value.Substring(1, 2), System.Globalization.NumberStyles.AllowHexSpecifier),
                    byte.Parse(value.Substring(3, 2), System.Globalization.NumberStyles.AllowHexSpecifier),
                    byte.Parse(value.Substring(5, 2), System.Globalization.NumberStyles.AllowHexSpecifier),
                    byte.Parse(value.Substring(7, 2), System.Globalization.NumberStyles.AllowHexSpecifier));
            }
            else if (Regex.IsMatch(value, "^[A-Fa-f0-9]{6}$"))//不带#6位
            {
                // Same layouts without the leading #; the substring offsets shift left by one.
                return Color.FromArgb(byte.Parse(value.Substring(0, 2), System.Globalization.NumberStyles.AllowHexSpecifier),
                    byte.Parse(value.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier),
                    byte.Parse(value.Substring(4, 2), System.Globalization.NumberStyles.AllowHexSpecifier));
            }
            else if (Regex.IsMatch(value, "^[A-Fa-f0-9]{8}$"))//不带#8位
            {
                return Color.FromArgb(byte.Parse(value.Substring(0, 2), System.Globalization.NumberStyles.AllowHexSpecifier),
                    byte.Parse(value.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier),
                    byte.Parse(value.Substring(4, 2), System.Globalization.NumberStyles.AllowHexSpecifier),
                    byte.Parse(value.Substring(6, 2), System.Globalization.NumberStyles.AllowHexSpecifier));
            }
            // Any other form returns defaultColor, including three-digit shorthand or surrounding
            // spaces. A null string makes Regex.IsMatch throw ArgumentNullException.
            return defaultColor;
        }

        public static Color ToOpacityColor(this string value, float opacity)
        {
            return value.ToOpacityColor(opacity, Color.Transparent);
        }

        public static Color ToOpacityColor(this string value, float opacity, Color defaultColor)
        {
            // Opacity is clamped to 0..1 before SetOpacity scales it to a byte.
            if (opacity < 0) opacity = 0;
            if (opacity > 1) opacity = 1;
            // Any alpha in an eight-digit string is replaced; "#80FF0000" with 0.5 ends up with
            // alpha 127.
            return value.ToColor(defaultColor).SetOpacity(opacity);
        }
    }
}

/*
 * Base for the library's owner-drawn controls, with all drawing done in OnPaintBackground. It runs
 * a base background pass with BackColor and BackgroundImage masked, then OnPaintBack for the
 * rounded fill and border, then OnPaintBackImage, then OnPaintText when ShowText is true.
 * Subclasses replace these hooks and SetDefault. Every visual property setter repaints, and the
 * mouse overrides keep IsHover and IsPressed, from which GetCurrentBackColor and
 * GetCurrentBorderColor pick the colors in use.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Image = System.Drawing.Image;

namespace Belsavia.UI.WinForm
{
    /// <summary>
    /// 基础控件
    /// </summary>
    public class EControl : Control
    {
        #region 构建

        /// <summary>
        /// Styles must be set before SetDefault, since some defaults assign Color.Transparent,
        /// which Control accepts only once SupportsTransparentBackColor is on. SetDefault is
        /// virtual and runs here, so a subclass override executes before that subclass's own
        /// constructor body.
        /// </summary>
        public EControl()
        {
            SetDoubleBuffer();
            SetDefault();
        }

        #endregion

        #region 设置双缓冲

        /// <summary>
        /// 设置双缓冲
        /// </summary>
        protected virtual void SetDoubleBuffer()
        {
            // UserPaint and AllPaintingInWmPaint make WM_PAINT call OnPaintBackground and then
            // OnPaint. The double-buffer flags draw into an off-screen buffer first.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }


        #endregion

        #region 变量初始化

        /// <summary>
        /// 默认值
        /// </summary>
        protected virtual void SetDefault()
        {
            // White hover and pressed colors match BackColor, so the fill does not change with the
            // mouse. Empty border colors make GetCurrentBorderColor return Color.Empty.
            BackColor = Color.White;
            BackColorHover = Color.White;
            BackColorPressed = Color.White;

            BorderColor = Color.Empty;
            BorderColorHover = Color.Empty;
            BorderColorPressed = Color.Empty;
        }

        #endregion

        #region 属性

        [Browsable(false)]
        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; Invalidate(); }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        [Description("背景色"), Category("CatAppearance")]
        public override Color BackColor
        {
            // While _basePaint is true, which is only during the base background pass, this
            // reports Transparent so the base does not paint the solid color. All other code sees
            // the real value.
            get { return _basePaint ? Color.Transparent : base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// 背景图片
        /// </summary>
        [Description("背景图片"), Category("CatAppearance")]
        public override Image BackgroundImage
        {
            // Masked the same way as BackColor: the base pass sees no image, and OnPaintBackImage
            // draws it inside the rounded, padded area.
            get { return _basePaint ? null : base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        /// <summary>
        /// 文本
        /// </summary>
        [Description("文本"), Category("CatAppearance")]
        public override string Text
        {
            get { return base.Text; }
            // Text is drawn by OnPaintText, so a change needs a repaint.
            set { base.Text = value; Invalidate(); }
        }

        /// <summary>
        /// Text文本换行
        /// </summary>
        [Description("Text文本换行"), Category("UI")]
        public bool TextWrap
        {
            get { return _textWrap; }
            // When this is false, OnPaintText adds NoWrap and the text stays on one line.
            set { _textWrap = value; Invalidate(); }
        }

        /// <summary>
        /// Text文本水平垂直布局
        /// </summary>
        [Description("Text水平方向布局"), Category("UI")]
        public virtual StringAlignment TextAlignment
        {
            // Feeds StringFormat.Alignment, the horizontal placement; LineAlignment below is the
            // vertical one.
            get { return _textAlignment; }
            set
            {
                if (_textAlignment != value)
                {
                    _textAlignment = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Text文本水平垂直布局
        /// </summary>
        [Description("Text垂直方向布局"), Category("UI")]
        public virtual StringAlignment LineAlignment
        {
            get { return _lineAlignment; }
            set
            {
                if (_lineAlignment != value)
                {
                    _lineAlignment = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 是否显示文本
        /// </summary>
        [Description("是否显示文本"), Category("UI")]
        public virtual bool ShowText
        {
            // False skips OnPaintText entirely. EControl's SetDefault leaves it false, so
            // subclasses that show text must turn it on.
            get { return _showText; }
            set
            {
                if (_showText != value)
                {
                    _showText = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 鼠标是否悬浮
        /// </summary>
        [Browsable(false)]
        public virtual bool IsHover
        {
            get { return _isHover; }
            // Only the mouse overrides and subclasses set this, and each change repaints.
            protected set
            {
                if (_isHover != value)
                {
                    _isHover = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 鼠标是否按下
        /// </summary>
        [Browsable(false)]
        public virtual bool IsPressed
        {
            get { return _isPressed; }
            protected set
            {
                if (_isPressed != value)
                {
                    _isPressed = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 背景图片内边距
        /// </summary>
        [Description("背景图片内边距"), Category("UI")]
        public virtual Padding ImagePadding
        {
            // Inset applied to innerRect before the background image is placed and clipped.
            get { return _imagePadding; }
            set
            {
                if (_imagePadding != value)
                {
                    _imagePadding = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 圆角
        /// </summary>
        [Description("圆角"), Category("UI")]
        public CornerRadius CornerRadius
        {
            // Shared by the background fill, the border ring and the image clip.
            get { return _cornerRadius; }
            set
            {
                if (_cornerRadius != value)
                {
                    _cornerRadius = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 边框粗细
        /// </summary>
        [Description("边框粗细"), Category("UI")]
        public Padding BorderThickness
        {
            get { return _borderThickness; }
            set
            {
                if (_borderThickness != value)
                {
                    _borderThickness = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        [Description("边框颜色"), Category("UI")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                if (_borderColor != value)
                {
                    _borderColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 鼠标悬浮时边框颜色
        /// </summary>
        [Description("鼠标悬浮时边框颜色"), Category("UI")]
        public Color BorderColorHover
        {
            get { return _borderColorHover; }
            set
            {
                if (_borderColorHover != value)
                {
                    _borderColorHover = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 鼠标按下时边框颜色
        /// </summary>
        [Description("鼠标按下时边框颜色"), Category("UI")]
        public Color BorderColorPressed
        {
            get { return _borderColorPressed; }
            set
            {
                if (_borderColorPressed != value)
                {
                    _borderColorPressed = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 鼠标悬浮时背景色
        /// </summary>
        [Description("鼠标悬浮时背景色"), Category("UI")]
        public Color BackColorHover
        {
            get { return _backColorHover; }
            set
            {
                if (_backColorHover != value)
                {
                    _backColorHover = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 鼠标按下时背景色
        /// </summary>
        [Description("鼠标按下时背景色"), Category("UI")]
        public Color BackColorPressed
        {
            get { return _backColorPressed; }
            set
            {
                if (_backColorPressed != value)
                {
                    _backColorPressed = value;
                    Invalidate();
                }
            }
        }

        #endregion

        #region 辅助方法

        /// <summary>
        /// 获取当前背景色
        /// </summary>
        public virtual Color GetCurrentBackColor()
        {
            // Pressed outranks hover, and a state color of Color.Empty counts as unset and falls
            // through. For example, pressed with an Empty BackColorPressed while hovering gives
            // BackColorHover.
            if (IsPressed && BackColorPressed != Color.Empty)
            {
                return BackColorPressed;
            }
            else if (IsHover && BackColorHover != Color.Empty)
            {
                return BackColorHover;
            }
            else
            {
                return BackColor;
            }
        }

        /// <summary>
        /// 获取当前边框颜色
        /// </summary>
        public virtual Color GetCurrentBorderColor()
        {
            // The border uses the same order. All three colors may be Empty, as EControl's
            // SetDefault leaves them.
            if (IsPressed && BorderColorPressed != Color.Empty)
            {
                return BorderColorPressed;
            }
            else if (IsHover && BorderColorHover != Color.Empty)
            {
                return BorderColorHover;
            }
            else
            {
                return BorderColor;
            }
        }

        #endregion

        #region 绘制

        /// <summary>
        /// 绘制背景
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // The flag masks BackColor and BackgroundImage only for the base call, which then
            // paints as for a transparent control with no image.
            _basePaint = true;
            base.OnPaintBackground(pevent);
            _basePaint = false;
            pevent.Graphics.SetHighQuality();

            // One pixel comes off the right and bottom, and innerRect is that rect inset by
            // BorderThickness. For example, an 80x28 client with thickness 1 gives rect 79x27 and
            // innerRect 77x25 at (1,1).
            Rectangle rect = this.ClientRectangle.Margin(0, 0, 1, 1);
            Rectangle innerRect = rect.Margin
                (
                    BorderThickness.Left,
                    BorderThickness.Top,
                    BorderThickness.Right,
                    BorderThickness.Bottom
                );
            // This order sets the layering: fill and border, then image, then text on top.
            // SetHighQuality and SetDefaultQuality bracket all three hooks.
            OnPaintBack(pevent, rect, innerRect);
            OnPaintBackImage(pevent, rect, innerRect);

            if (ShowText)
            {
                OnPaintText(pevent);
            }
            pevent.Graphics.SetDefaultQuality();
        }

        /// <summary>
        /// 绘制背景
        /// </summary>
        protected virtual void OnPaintBack(PaintEventArgs pevent, Rectangle rect, Rectangle innerRect)
        {
            Color bgColor = GetCurrentBackColor();
            Color borderColor = GetCurrentBorderColor();

            // The whole rect is filled with the back color, then the border ring between rect and
            // innerRect is filled over it. A zero BorderThickness skips the ring.
            pevent.Graphics.FillRoundRectangle(bgColor, rect, CornerRadius);
            if (BorderThickness != Padding.Empty) // 绘制边框
            {
                pevent.Graphics.FillRoundRectangle(borderColor, rect, innerRect, CornerRadius);
            }

        }

        /// <summary>
        /// 绘制背景图片
        /// </summary>
        protected virtual void OnPaintBackImage(PaintEventArgs pevent, Rectangle rect, Rectangle innerRect)
        {
            if (BackgroundImage != null)
            {
                Rectangle imgRect = innerRect.Margin(ImagePadding.Left, ImagePadding.Top, ImagePadding.Right, ImagePadding.Bottom);
                // The clip limits every layout below to the rounded, padded area, so images that
                // overflow are cut off at its edges and corners.
                pevent.Graphics.Clip = new Region(imgRect.ToRoundRectangle(CornerRadius));
                if (BackgroundImageLayout == ImageLayout.None) // 左上角起始位置标准大小绘制图路
                {
                    pevent.Graphics.DrawImage(BackgroundImage, imgRect.X, imgRect.Y);
                }
                else if (BackgroundImageLayout == ImageLayout.Tile) //平铺
                {
                    // Tiles row by row from the top-left. x advances by the image width until x
                    // plus width reaches imgRect.Width, then x resets and y steps down; the loop
                    // stops once y plus height reaches imgRect.Height.
                    int x = imgRect.X;
                    int y = imgRect.Y;
                    while (true)
                    {
                        pevent.Graphics.DrawImage(BackgroundImage, x, y);
                        if (x + BackgroundImage.Width >= imgRect.Width)
                        {
                            if (y + BackgroundImage.Height >= imgRect.Height)
                            {
                                break;
                            }
                            x = imgRect.X;
                            y += BackgroundImage.Height;
                        }
                        else
                        {
                            x += BackgroundImage.Width;
                        }
                    }
                }
                else if (BackgroundImageLayout == ImageLayout.Center) //居中
                {
                    // Offsets go negative when the image is larger than the area. For example, a
                    // width of 100 with a 140-wide image gives x = imgRect.X - 20, and the clip
                    // trims the overflow.
                    int x = imgRect.X + (imgRect.Width - BackgroundImage.Width) / 2;
                    int y = imgRect.Y + (imgRect.Height - BackgroundImage.Height) / 2;
                    pevent.Graphics.DrawImage(BackgroundImage, x, y);
                }
                else if (BackgroundImageLayout == ImageLayout.Stretch) //拉伸
                {
                    // Stretch fills imgRect exactly, so the image's aspect ratio is not kept.
                    pevent.Graphics.DrawImage(BackgroundImage, imgRect);
                }
                else if (BackgroundImageLayout == ImageLayout.Zoom) //不变形的拉伸
                {
                    // Zoom keeps the aspect ratio. If the area is relatively wider, the height
                    // fills and the width is scaled; for example, area 200x100 and image 50x50
                    // give w = 100, centered at X + 50.
                    if ((float)imgRect.Width / imgRect.Height > (float)BackgroundImage.Width / BackgroundImage.Height)
                    {
                        int w = (int)((float)BackgroundImage.Width / BackgroundImage.Height * imgRect.Height);
                        pevent.Graphics.DrawImage(BackgroundImage, new Rectangle(imgRect.X + (imgRect.Width - w) / 2, imgRect.Y, w, imgRect.Height));
                    }
                    else
                    {
                        // Otherwise the width fills. For example, area 100x200 and image 50x50
                        // give h = 100, centered at Y + 50.
                        int h = (int)((float)BackgroundImage.Height / BackgroundImage.Width * imgRect.Width);
                        pevent.Graphics.DrawImage(BackgroundImage, new Rectangle(imgRect.X, imgRect.Y + (imgRect.Height - h) / 2, imgRect.Width, h));
                    }
                }
            }
        }

        /// <summary>
        /// 绘制前景文本
        /// </summary>
        protected virtual void OnPaintText(PaintEventArgs pevent)
        {
            // Text is inset by BorderThickness and then by Padding, measured from the full
            // ClientRectangle rather than the one-pixel-trimmed rect.
            Rectangle textRect = this.ClientRectangle.Margin(BorderThickness).Margin(Padding);
            StringFormat format = new StringFormat()
            {
                Alignment = TextAlignment,
                LineAlignment = LineAlignment,
            };
            if (!TextWrap)
            {
                format.FormatFlags = StringFormatFlags.NoWrap;
            }
            // Uses the plain ForeColor; there is no hover or pressed text color.
            pevent.Graphics.DrawString(Text, Font, ForeColor.ToBrush(), textRect, format);
        }

        #endregion

        #region 重写事件

        /// <summary>
        /// 鼠标进入事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(System.EventArgs e)
        {
            // Hover is set after the base raises MouseEnter, and the setter repaints only on a
            // change.
            base.OnMouseEnter(e);
            IsHover = true;
        }

        /// <summary>
        /// 鼠标离开事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            IsHover = false;
        }

        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // IsPressed stays true until OnMouseUp clears it.
            IsPressed = true;
        }

        /// <summary>
        /// 鼠标抬起事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            IsPressed = false;
        }

        #endregion

        #region 变量

        /// <summary>
        /// True only inside the base.OnPaintBackground call. It is read by the BackColor and
        /// BackgroundImage getters.
        /// </summary>
        private bool _basePaint;

        /// <summary>
        /// 文本换行
        /// </summary>
        private bool _textWrap;
        /// <summary>
        /// 文本水平方向 
        /// </summary>
        private StringAlignment _textAlignment;
        /// <summary>
        /// 文本垂直方向
        /// </summary>
        private StringAlignment _lineAlignment;
        /// <summary>
        /// 是否显示文本
        /// </summary>
        private bool _showText;
        /// <summary>
        /// 鼠标是否悬浮
        /// </summary>
        private bool _isHover;
        /// <summary>
        /// 鼠标是否按下
        /// </summary>
        private bool _isPressed;

        /// <summary>
        /// 背景图片内边距
        /// </summary>
        private Padding _imagePadding;

        /// <summary>
        /// 圆角
        /// </summary>
        private CornerRadius _cornerRadius;
        /// <summary>
        /// 边框粗细
        /// </summary>
        private Padding _borderThickness;
        /// <summary>
        /// 边框颜色
        /// </summary>
        private Color _borderColor;
        /// <summary>
        /// 鼠标悬浮时边框颜色
        /// </summary>
        private Color _borderColorHover;
        /// <summary>
        /// 鼠标按下时边框颜色
        /// </summary>
        private Color _borderColorPressed;
        /// <summary>
        /// 鼠标悬浮时背景色
        /// </summary>
        private Color _backColorHover;
        /// <summary>
        /// 鼠标按下时背景色
        /// </summary>
        private Color _backColorPressed;

        #endregion
    }
}

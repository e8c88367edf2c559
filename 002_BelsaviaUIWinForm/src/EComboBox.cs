/*
 * Owner-drawn ComboBox locked to the drop-down list style. OnPaintBackground covers the client
 * area with CornerRadiusBackColor. OnPaint then draws a rounded border ring, a rounded fill, a
 * drop-down image and the selected item's text, and OnDrawItem paints each list row. Mouse events
 * set IsHover and IsPressed, whose setters repaint, and GetCurrentBackColor and
 * GetCurrentBorderColor turn those flags and Enabled into the colors used. Closing the list clears
 * both flags.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Image = System.Drawing.Image;
using Belsavia.UI.WinForm.Properties;

namespace Belsavia.UI.WinForm
{
    public class EComboBox : ComboBox
    {
        #region 变量

        /// <summary>
        /// Backing store for the BackColor override. base.BackColor is never written by this class,
        /// so the painted back color lives only here.
        /// </summary>
        private Color _color;
        private CornerRadius _cornerRadius;
        private Padding _borderThickness;
        private Color _borderColor;
        private Color _borderColorHover;
        private Color _borderColorPressed;
        private Color _backColorHover;
        private Color _backColorPressed;
        private Color _unusedBackColor;
        private Color _cornerRadiusBackColor;
        private bool _isHover;
        private bool _isPressed;
        /// <summary>
        /// The default margin is 10 left and 3 top for the closed box's text; list rows use only
        /// the left value.
        /// </summary>
        private Padding _itemMargin = new Padding(10, 3, 0, 0);

        #endregion

        #region 构造函数

        /// <summary>
        /// Double buffering is set before any property. UserPaint together with OwnerDrawFixed
        /// means this control paints both the closed box and every list row, each row 28 high.
        /// </summary>
        public EComboBox()
        {
            SetDoubleBuffer();

            BackColor = Theme.Current.BackColor;
            BorderColor = Theme.Current.BorderColor;

            BorderColorHover = Theme.Current.BrandColor;
            BorderColorPressed = Theme.Current.BrandColor;

            // GetCurrentBackColor returns this whenever Enabled is false.
            UnusedBackColor = Theme.Current.UnusedBackColor;
            CornerRadiusBackColor = Theme.Current.BackColor;

            BorderThickness = Theme.Current.BorderThickness;
            CornerRadius = Theme.Current.CornerRadius;

            this.ItemHeight = 28;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cursor = Cursors.Hand;
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        #endregion

        #region 设置双缓冲

        /// <summary>
        /// 设置双缓冲
        /// </summary>
        protected virtual void SetDoubleBuffer()
        {
            // UserPaint plus AllPaintingInWmPaint route all painting through OnPaintBackground and
            // OnPaint. SupportsTransparentBackColor lets the control accept Color.Transparent.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        #endregion

        #region 绘制

        /// <summary>
        /// 绘制
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Colors are resolved once per paint from Enabled, IsPressed and IsHover.
            Color backColor = GetCurrentBackColor();
            Color borderColor = GetCurrentBorderColor();
            e.Graphics.SetHighQuality();

            // One pixel comes off the right and bottom edges. innerRect is rect inset by
            // BorderThickness on each side.
            Rectangle rect = this.ClientRectangle.Margin(0, 0, 1, 1);
            Rectangle innerRect = rect.Margin
                (
                    BorderThickness.Left,
                    BorderThickness.Top,
                    BorderThickness.Right,
                    BorderThickness.Bottom
                );

            // The ring between rect and innerRect is filled before the inner fill. A zero
            // BorderThickness skips the ring, and innerRect then equals rect.
            if (BorderThickness != Padding.Empty) // 绘制边框
            {
                e.Graphics.FillRoundRectangle(borderColor, rect, innerRect, CornerRadius);
            }
            e.Graphics.FillRoundRectangle(backColor, innerRect, CornerRadius);

            Image image = Resources.dropDown;
            // The image sits 8 pixels inside innerRect's right edge. Vertically, with innerRect at
            // Y 1 and Height 26 and a 10 pixel image, imgY is (1 + 26 - 10) / 2 + 2 = 10.
            int imgX = innerRect.X + innerRect.Width - image.Width - 8;
            int imgY = (innerRect.Y + innerRect.Height - image.Height) / 2 + 2;
            e.Graphics.DrawImage(image, imgX, imgY);

            // With nothing selected, only the frame and the image are drawn. A disabled box draws
            // its text in gray, and the text area is innerRect inset by ItemMargin.
            if (SelectedItem != null)
            {
                //绘制文本
                StringFormat sf = new StringFormat();

                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                Color foreColor = this.Enabled ? this.ForeColor : Color.Gray;
                e.Graphics.DrawString(SelectedItem.ToString(), this.Font, foreColor.ToBrush(),
                    RectangleEx.Margin(innerRect, ItemMargin), sf);
            }
            e.Graphics.SetDefaultQuality();
        }

        /// <summary>
        /// e.Index is -1 when there is no item to draw, and then nothing is painted. e.BackColor
        /// reflects the row's selection state, so filling e.Bounds with it marks the highlighted
        /// row, while the text always uses the control's ForeColor.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index >= 0)
            {
                StringFormat sf = new StringFormat()
                {
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Center,
                };
                e.Graphics.FillRectangle(e.BackColor.ToBrush(), e.Bounds);
                e.Graphics.DrawString(this.Items[e.Index].ToString(), this.Font, ForeColor.ToBrush(),
                    RectangleEx.Margin(e.Bounds,
                    ItemMargin.Left, 0, 0, 0), sf);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // The base pass runs first and is then covered entirely by CornerRadiusBackColor.
            base.OnPaintBackground(pevent);
            pevent.Graphics.FillRectangle(CornerRadiusBackColor.ToBrush(), ClientRectangle);
        }

        #endregion

        #region 属性

        /// <summary>
        /// 背景色
        /// </summary>
        [Browsable(true)]
        public override Color BackColor
        {
            // Reads and writes only _color. Every set repaints, even when the value is the same.
            get { return _color; }
            set { _color = value; Invalidate(); }
        }

        [Browsable(false)]
        public new ComboBoxStyle DropDownStyle
        {
            // Always reports DropDownList and forces the base to it whatever value is assigned.
            // Because this hides rather than overrides, a set through a ComboBox reference goes
            // straight to the base property.
            get { return ComboBoxStyle.DropDownList; }
            set
            {
                base.DropDownStyle = ComboBoxStyle.DropDownList;
                Invalidate();
            }
        }

        /// <summary>
        /// 圆角
        /// </summary>
        [Description("圆角"), Category("UI")]
        public CornerRadius CornerRadius
        {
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

        /// <summary>
        /// 选项与边框的间隙
        /// </summary>
        [Description("选项与边框的间隙"), Category("UI")]
        public Padding ItemMargin
        {
            get { return _itemMargin; }
            // Unlike most setters here, this one, UnusedBackColor and CornerRadiusBackColor
            // repaint even when the value is unchanged.
            set { _itemMargin = value; Invalidate(); }
        }

        /// <summary>
        /// 未启用时背景色
        /// </summary>
        [Description("未启用时背景色"), Category("UI")]
        public Color UnusedBackColor
        {
            get { return _unusedBackColor; }
            set
            {
                _unusedBackColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Color laid over the whole client area before OnPaint. It shows wherever the rounded fill
        /// and border do not reach, such as outside rounded corners.
        /// </summary>
        [Description(""), Category("UI")]
        public Color CornerRadiusBackColor
        {
            get
            {
                return _cornerRadiusBackColor;
            }
            set
            {
                _cornerRadiusBackColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 鼠标是否悬浮
        /// </summary>
        [Browsable(false)]
        public virtual bool IsHover
        {
            get { return _isHover; }
            // Only this class and its subclasses change the flag. Each change repaints so the
            // hover colors appear at once.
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

        #endregion

        #region 辅助方法

        /// <summary>
        /// 获取当前背景色
        /// </summary>
        public Color GetCurrentBackColor()
        {
            // Disabled outranks every mouse state, and UnusedBackColor is returned even if it is
            // Empty. Otherwise the order is pressed, then hover, then BackColor, skipping Empty
            // pressed or hover colors.
            if (!this.Enabled)
            {
                return UnusedBackColor;
            }
            else if (IsPressed && BackColorPressed != Color.Empty)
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
        public Color GetCurrentBorderColor()
        {
            // There is no disabled case here: the border follows only pressed, then hover, then
            // BorderColor.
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

        #region 重写事件

        /// <summary>
        /// 鼠标进入事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(System.EventArgs e)
        {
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
            // IsPressed stays true until OnMouseUp or OnDropDownClosed clears it.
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

        protected override void OnDropDownClosed(System.EventArgs e)
        {
            base.OnDropDownClosed(e);
            // Both flags are cleared so the closed box returns to its normal colors even when no
            // MouseUp or MouseLeave reached the control while the list was open.
            IsPressed = false;
            IsHover = false;
        }
        #endregion
    }
}

/*
 * Button that flips a Checked flag on each click, including clicks raised by the accept key in
 * EButtonBase. A change to Checked repaints and raises CheckedChanged. EControl's paint code asks
 * GetCurrentBackColor and GetCurrentBorderColor for its colors, and here the checked state
 * outranks pressed and hover.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belsavia.UI.WinForm
{
    [DefaultProperty("Text")]
    [DefaultEvent("CheckedChanged")]
    public class ECheckButton : EButtonBase
    {
        private bool _checked;
        private Color _backColorChecked;
        private Color _borderColorChecked;

        /// <summary>
        /// Replaces EControl's defaults with theme values. It runs from the EControl constructor,
        /// before any derived constructor body.
        /// </summary>
        protected override void SetDefault()
        {
            this.Size = new Size(80, 28);
            Cursor = Cursors.Hand;
            ShowText = true;
            LineAlignment = StringAlignment.Center;
            TextAlignment = StringAlignment.Center;
            BackColor = Theme.Current.BackColor;
            BorderColor = Theme.Current.BorderColor;
            BorderThickness = Theme.Current.BorderThickness;
            CornerRadius = Theme.Current.CornerRadius;

            BorderColorHover = Theme.Current.BrandColor;
            BorderColorPressed = Theme.Current.BrandColor;

            BackColorHover = Theme.Current.BrandColorHover;
            BackColorPressed = Theme.Current.BrandColorPressed;

            BackColorChecked = Theme.Current.BrandColorChecked;
        }

        public override Color GetCurrentBackColor()
        {
            // Priority is checked, then pressed, then hover, then BackColor. A state color left as
            // Color.Empty counts as unset and falls through, so a checked button with an Empty
            // BackColorChecked still shows pressed and hover colors.
            if (Checked && BackColorChecked != Color.Empty)
            {
                return BackColorChecked;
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

        public override Color GetCurrentBorderColor()
        {
            // Border order follows the back color: checked, pressed, hover, then BorderColor, with
            // Empty colors skipped. The checked case here reads BorderColorPressed.
            if (Checked && BorderColorPressed != Color.Empty)
            {
                return BorderColorPressed;
            }
            else if (IsPressed && BorderColorPressed != Color.Empty)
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

        public virtual bool Checked
        {
            get { return _checked; }
            set
            {
                // Assigning the current value raises nothing, so CheckedChanged fires only on a
                // real change.
                if (_checked != value)
                {
                    _checked = value;
                    OnCheckedChanged(EventArgs.Empty);
                }
            }
        }

        [Description("选中时背景色"), Category("UI")]
        public Color BackColorChecked
        {
            get { return _backColorChecked; }
            set
            {
                if (_backColorChecked != value)
                {
                    _backColorChecked = value;
                    Invalidate();
                }
            }
        }

        [Description("选中时边框色"), Category("UI")]
        public Color BorderColorChecked
        {
            get { return _borderColorChecked; }
            set
            {
                if (_borderColorChecked != value)
                {
                    _borderColorChecked = value;
                    Invalidate();
                }
            }
        }

        protected virtual void OnCheckedChanged(EventArgs e)
        {
            // An override must call this base to keep both the repaint and the event.
            Invalidate();
            CheckedChanged?.Invoke(this, e);
        }

        public event EventHandler CheckedChanged;

        protected override void OnClick(EventArgs e)
        {
            // Click handlers run before the toggle, so they still read the old Checked value;
            // CheckedChanged follows with the new one.
            base.OnClick(e);
            Checked = !Checked;
        }
    }
}

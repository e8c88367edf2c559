/*
 * Abstract base that turns one key into a Click: when ProcessCmdKey sees exactly AcceptButton, it
 * raises Click and reports the key as handled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Belsavia.UI.WinForm
{
    [DefaultProperty("Text")]
    [DefaultEvent("Click")]
    public abstract class EButtonBase : EControl
    {
        public virtual Keys AcceptButton { get; set; } = Keys.Enter;

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData carries modifier flags, so with the default Enter, Shift+Enter fails this
            // test and goes on to the base.
            if (AcceptButton == keyData)
            {
                OnClick(EventArgs.Empty);
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
    }
}

/*
 * Adds mutual exclusion to ECheckButton through one static map that all instances share, from a
 * group key to the buttons in that group. The key is GroupName. When GroupName is blank, the key
 * is the parent's hash code as text, or "Default" when there is no parent. A button joins its list
 * when GroupName changes or, for unnamed groups, when its parent changes. Checking a button
 * unchecks the other members of its list, and disposal removes it from every list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Belsavia.UI.WinForm
{
    public class ERadioButton : ECheckButton
    {
        /// <summary>
        /// Static, so groups span every form in the process; lists are created on demand and never
        /// removed, even when they become empty.
        /// </summary>
        private static Dictionary<string, List<ERadioButton>> radios = new Dictionary<string, List<ERadioButton>>();

        private string _groupName;
        public string GroupName
        {
            get { return _groupName; }
            set
            {
                if (_groupName != value)
                {
                    // Must run before _groupName changes, because GetGroupButtons derives the key
                    // from the current GroupName.
                    RemoveGroup();
                    _groupName = value;
                    AddGroup();
                    Invalidate();
                }
            }
        }

        protected virtual void RemoveGroup()
        {
            GetGroupButtons().Remove(this);
        }

        protected virtual void AddGroup()
        {
            var vals = GetGroupButtons();
            // A checked button joining a group first unchecks the existing members, so the group
            // keeps a single checked button.
            if (Checked) vals.ForEach(p => p.Checked = false);
            vals.Add(this);
        }

        protected virtual List<ERadioButton> GetGroupButtons()
        {
            // Example: blank GroupName under a parent whose hash code is 12345 gives key "12345";
            // with no parent the key is "Default".
            var key = string.IsNullOrWhiteSpace(GroupName) ? (Parent?.GetHashCode().ToString() ?? "Default") : GroupName;
            if (radios.ContainsKey(key))
            {
                return radios[key];
            }
            else
            {
                var val = new List<ERadioButton>();
                radios[key] = val;
                return val;

            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (string.IsNullOrWhiteSpace(GroupName))
            {
                // The old parent's key can no longer be computed once Parent has changed, so the
                // button is removed from every list before rejoining.
                foreach (KeyValuePair<string, List<ERadioButton>> item in radios)
                {
                    item.Value.Remove(this);
                }
                AddGroup();
            }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (Checked)
            {
                // Setting another button to false raises its OnCheckedChanged, but that call sees
                // Checked false and does not recurse.
                GetGroupButtons().ForEach(p =>
                {
                    if (p != this) p.Checked = false;
                });
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the button from every list rather than just its own key, since Parent or
                // GroupName may have changed since it joined.
                foreach (List<ERadioButton> item in radios.Values)
                {
                    item.Remove(this);
                }
            }
            base.Dispose(disposing);
        }
    }
}

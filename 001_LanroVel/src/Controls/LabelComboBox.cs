using System;
using System.ComponentModel;
using System.Windows.Forms;
using Belsavia.UI.WinForm;

namespace LanroVel.Controls
{
    /// <summary>
    /// 标题 + 下拉框
    /// </summary>
    public class LabelComboBox : UserControl
    {
        private readonly ELabel lblCaption = new ELabel { Dock = DockStyle.Top, Height = 22 };
        private readonly EComboBox cbxValue = new EComboBox { Dock = DockStyle.Top };

        public event EventHandler SelectedIndexChanged;

        public LabelComboBox()
        {
            Controls.Add(cbxValue);
            Controls.Add(lblCaption);
            Height = 56;
            cbxValue.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
        }

        public string Caption
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = value; }
        }

        public void AddItem(string item)
        {
            if (!cbxValue.Items.Contains(item))
            {
                cbxValue.Items.Add(item);
            }
        }

        /// <summary>
        /// 选中的选项文本；设置时选中相同文本的选项
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            get { return cbxValue.SelectedItem?.ToString() ?? ""; }
            set
            {
                int i = cbxValue.Items.IndexOf(value ?? "");
                if (i >= 0) cbxValue.SelectedIndex = i;
            }
        }

        public int SelectedIndex
        {
            get { return cbxValue.SelectedIndex; }
            set { if (value < cbxValue.Items.Count) cbxValue.SelectedIndex = value; }
        }
    }
}

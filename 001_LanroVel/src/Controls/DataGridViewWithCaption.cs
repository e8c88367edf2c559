using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using LanroVel.Consts;
using LanroVel.Models;

namespace LanroVel.Controls
{
    /// <summary>
    /// 带标题的数据表：标题为数据名称（或序列号），表格为一个设备的记录，可按时间筛选
    /// </summary>
    public class DataGridViewWithCaption : UserControl
    {
        private readonly Label lblCaption = new Label();
        private readonly DataGridView dgvRecords = new DataGridView();
        private readonly DataView records;

        public DataGridViewWithCaption(Parameters p)
        {
            records = new DataView(p.RecordDT);

            lblCaption.Text = string.IsNullOrEmpty(p.DataName) ? p.SerialNum : p.DataName;
            lblCaption.Dock = DockStyle.Top;
            lblCaption.Height = 24;
            lblCaption.TextAlign = ContentAlignment.MiddleCenter;

            dgvRecords.Dock = DockStyle.Fill;
            dgvRecords.ReadOnly = true;
            dgvRecords.AllowUserToAddRows = false;
            dgvRecords.AllowUserToDeleteRows = false;
            dgvRecords.AllowUserToResizeRows = false;
            dgvRecords.RowHeadersVisible = false;
            dgvRecords.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvRecords.BackgroundColor = Color.White;
            dgvRecords.AutoGenerateColumns = false;
            addColumn("num", T._("序号"), null, 60);
            addColumn("Time", T._("时间"), Default.DateTimeFormat, 150);
            addColumn("Value1", Public.Sensor1Name + Public.Sensor1Unit, "0.0", 90);
            if (p.Sensor2AlarmAviable)
            {
                addColumn("Value2", Public.Sensor2Name + Public.Sensor2Unit, "0.0", 90);
            }
            dgvRecords.DataSource = records;

            Controls.Add(dgvRecords);
            Controls.Add(lblCaption);
            Width = dgvRecords.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width) + SystemInformation.VerticalScrollBarWidth + 4;
        }

        private void addColumn(string name, string header, string format, int width)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = name;
            col.Name = name;
            col.HeaderText = header;
            col.Width = width;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            col.DefaultCellStyle.Format = format;
            dgvRecords.Columns.Add(col);
        }

        /// <summary>
        /// 按条件筛选记录（DataView.RowFilter 的写法）
        /// </summary>
        public void SetFilter(string filter)
        {
            records.RowFilter = filter;
        }

        /// <summary>
        /// 取消筛选，显示全部记录
        /// </summary>
        public void ClearFilter()
        {
            records.RowFilter = "";
        }
    }
}

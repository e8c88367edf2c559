using System.Drawing;
using System.Windows.Forms;

namespace Belsavia.UI.WinForm.Controls
{
    /// <summary>
    /// 数据表格
    /// </summary>
    public class EDataGridView : DataGridView
    {
        /// <summary>
        /// 设置表格、表头和单元格的字体
        /// </summary>
        public void SetFont(Font font)
        {
            Font = font;
            ColumnHeadersDefaultCellStyle.Font = font;
            RowHeadersDefaultCellStyle.Font = font;
            DefaultCellStyle.Font = font;
        }
    }
}

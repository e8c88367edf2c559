using System.Windows.Forms;

namespace Belsavia.UI.WinForm.Controls
{
    /// <summary>
    /// 文本框
    /// </summary>
    public class ETextBox : TextBox
    {
    }
}

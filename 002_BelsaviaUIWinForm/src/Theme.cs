using System.Drawing;
using System.Windows.Forms;

namespace Belsavia.UI.WinForm
{
    /// <summary>
    /// 控件主题（默认颜色、边框与圆角）
    /// </summary>
    public class Theme
    {
        public static Theme Current { get; set; } = new Theme();

        public Color BackColor { get; set; } = Color.White;
        public Color BorderColor { get; set; } = StringEx.ToColor("#DCDFE6");
        public Color BrandColor { get; set; } = StringEx.ToColor("#618CDE");
        public Color BrandColorHover { get; set; } = StringEx.ToColor("#ECF1FB");
        public Color BrandColorPressed { get; set; } = StringEx.ToColor("#D0DCF5");
        public Color BrandColorChecked { get; set; } = StringEx.ToColor("#E0E8F8");
        public Color GroupBoxBorderColor { get; set; } = StringEx.ToColor("#DCDFE6");
        public Color UnusedBackColor { get; set; } = StringEx.ToColor("#F5F7FA");
        public Padding BorderThickness { get; set; } = new Padding(1);
        public CornerRadius CornerRadius { get; set; } = new CornerRadius(4);
    }
}

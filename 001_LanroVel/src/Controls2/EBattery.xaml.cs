/*
 * WPF control that shows a battery level as a bar whose width is proportional to a 0–100 value.
 * The constructor takes one percent of the bar's layout width as the scale factor, so Battery must
 * be set only after construction. BatteryVisible switches between the level grid and an
 * empty-state grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace LanroVel.Controls2
{
    /// <summary>
    /// EBattery.xaml 的交互逻辑
    /// </summary>
    public partial class EBattery : UserControl
    {
        double baseNum = 0;
        int battery = 0;
        public int Battery
        {
            get 
            { 
                return battery; 
            }
            set
            {
                if (value < 0) battery = 0;
                else if (value > 100) battery = 100;
                else battery = value;
                if (battery <= 30) recBattery.Fill = new SolidColorBrush(Colors.Red);
                else if (battery > 30 && battery <= 65) recBattery.Fill = new SolidColorBrush(Colors.DarkOrange);
                else recBattery.Fill = new SolidColorBrush(Colors.LimeGreen);
                recBattery.Fill = new SolidColorBrush(Colors.Black);
                // Width grows linearly with the clamped value; 0 gives an empty bar and 100 gives
                // the bar's full layout width.
                recBattery.Width = battery * baseNum;
                // Shifts the bar's left margin as it shrinks so it stays anchored on the right;
                // e.g. a width of 20 gives a left margin of 37 - 20 + 5 = 22.
                double left = 37 - recBattery.Width + 5;
                recBattery.Margin = new Thickness(left, 2, 5, 2);
            }
        }
        public bool BatteryVisible
        {
            set
            {
                if (value)
                {
                    gridValue.Visibility = Visibility.Visible;
                    gridEmpty.Visibility = Visibility.Collapsed;
                }
                else
                {
                    gridValue.Visibility = Visibility.Collapsed;
                    gridEmpty.Visibility = Visibility.Visible;
                }
                InvalidateVisual();
            }
        }
        public EBattery()
        {
            InitializeComponent();
            // Until this runs baseNum is 0, so the bar width depends on the XAML width being read
            // here first.
            baseNum = recBattery.Width / 100;
            // Starts in the empty state until a caller shows the level.
            BatteryVisible = false;
            this.Background = new SolidColorBrush(Color.FromRgb(240, 241, 245));
        }
    }
}

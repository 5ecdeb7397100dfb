/*
 * After layout, the default and hotkey buttons get equal width by widening the narrower one to the
 * wider one's actual width.
 */
using System.Windows;
using System.Windows.Controls;
using ZenveLia;

namespace LanvoLor.View
{
    /// <summary>
    /// ButtonSettingControl.xaml 的交互逻辑
    /// </summary>
    public partial class ButtonSettingControl : UserControl
    {
        public ButtonSettingControl()
        {
            InitializeComponent();

            Loaded += (sender, e) =>
            {
                // ActualWidth is only measured once the control has loaded; on a tie, the hotkey
                // button is given the default button's width.
                if (Button_Default.ActualWidth >= Button_Hotkey.ActualWidth)
                {

                    Button_Hotkey.Width = Button_Default.ActualWidth;
                }
                else
                {
                    Button_Default.Width = Button_Hotkey.ActualWidth;
                }

            };
        }
    }
}

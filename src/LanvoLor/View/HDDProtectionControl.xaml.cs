/*
 * Code-behind for a user control that, each time it loads, has the HDD protection view model
 * reload its data and then sizes two buttons alike.
 */
using System.Windows;
using System.Windows.Controls;

namespace LanvoLor.View
{
    /// <summary>
    /// HDDProtectionControl.xaml 的交互逻辑
    /// </summary>
    public partial class HDDProtectionControl : UserControl
    {
        public HDDProtectionControl()
        {
            InitializeComponent();
            this.Loaded += (sender, e) =>
                {
                    ViewModel.HDDProtectionViewModel.Instance.CheckAndReloadData();
                    // The narrower button gets the wider one's rendered width so both end equal;
                    // on a tie the 3D viewer button is set to the default button's width.
                    if (Button_Default.ActualWidth >= Button_3D_Viewer.ActualWidth)
                    {
                        Button_3D_Viewer.Width = Button_Default.ActualWidth;
                    }
                    else
                    {
                        Button_Default.Width = Button_3D_Viewer.ActualWidth;
                    }
                };
        }
    }
}

/*
 * Code-behind for a display-settings user control that only builds the view declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace LanvoLor.View
{
    /// <summary>
    /// DisplayControl.xaml 的交互逻辑
    /// </summary>
    public partial class DisplayControl : UserControl
    {
        public DisplayControl()
        {
            InitializeComponent();
        }
    }
}

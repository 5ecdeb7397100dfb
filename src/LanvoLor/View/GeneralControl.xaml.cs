/*
 * Code-behind for a WPF user control whose constructor only builds the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using LanvoLor.ViewModel;

namespace LanvoLor.View
{
    /// <summary>
    /// GeneralControl.xaml 的交互逻辑
    /// </summary>
    public partial class GeneralControl : System.Windows.Controls.UserControl
    {
        public GeneralControl()
        {
            InitializeComponent();
        }
    }
}

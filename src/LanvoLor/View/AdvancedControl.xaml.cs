/*
 * Code-behind for the Advanced settings view; it only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace LanvoLor.View
{
    /// <summary>
    /// AdvancedControl.xaml 的交互 Interaction
    /// </summary>
    public partial class AdvancedControl : UserControl
    {
        public AdvancedControl()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for the Undock settings view; it only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace LanvoLor.View
{
    /// <summary>
    /// UndockControl.xaml 的交互 Interaction
    /// </summary>
    public partial class UndockControl : UserControl
    {
        public UndockControl()
        {
            InitializeComponent();
        }
    }
}

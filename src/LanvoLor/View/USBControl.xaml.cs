using System.Windows.Controls;

namespace LanvoLor.View
{
    /// <summary>
    /// Interaction logic for USBControl.xaml
    /// </summary>
    public partial class USBControl : UserControl
    {
        /// <summary>
        /// Only loads its XAML; this file adds no handlers or state.
        /// </summary>
        public USBControl()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for the boot settings view; it keeps the boot priority list from being left without
 * a selected item.
 */
using System.Windows;
using System.Windows.Controls;

namespace LanvoLor.View
{
    /// <summary>
    /// BootControl.xaml 的交互 Interaction
    /// </summary>
    public partial class BootControl : UserControl
    {
        /// <summary>
        /// Last non-empty selection, restored when the list loses its selection. While it is still
        /// -1, restoring leaves the list unselected.
        /// </summary>
        private int BootProrityListBoxLastSelectedIndex = -1;
        public BootControl()
        {
            this.InitializeComponent();

            this.BootProrityListBox.SelectionChanged += delegate(object sender, SelectionChangedEventArgs e)
            {
                if (-1 == BootProrityListBox.SelectedIndex)
                {
                    BootProrityListBox.SelectedIndex = BootProrityListBoxLastSelectedIndex;
                }
                else
                {
                    BootProrityListBoxLastSelectedIndex = BootProrityListBox.SelectedIndex;
                }
            };
        }
    }
}

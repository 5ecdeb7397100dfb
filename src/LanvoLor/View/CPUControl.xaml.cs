/*
 * Code-behind for the CPU settings view; the constructor only loads the XAML layout into the
 * control.
 */
using System.Windows;
using System.Windows.Controls;

using EltaLin;
using LanvoLor.ViewModel;

namespace LanvoLor.View
{
    /// <summary>
    /// CPUControl.xaml 的交互 Interaction
    /// </summary>
    public partial class CPUControl : UserControl
    {
        public CPUControl()
        {
            InitializeComponent();
        }
    }
}

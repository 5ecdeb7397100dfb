/*
 * Code-behind for the SATA tab view, which only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using ZenveLia;

namespace LanvoLor.View
{
    /// <summary>
    /// SATAControl.xaml 的交互逻辑
    /// </summary>
    public partial class SATAControl : UserControl
    {
        public SATAControl()
        {
            InitializeComponent();
        }
    }
}

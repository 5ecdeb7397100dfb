/*
 * Code-behind for a user control that asks the ODDTrayLockViewModel singleton to check and reload
 * its data each time the control raises Loaded.
 */
using System.Windows;
using System.Windows.Controls;
using EltaLin;
using LanvoLor.DataAccess;
using LanvoLor.ViewModel;

namespace LanvoLor.View
{
    /// <summary>
    /// Interaction logic for ODDTrayLockControl.xaml
    /// </summary>
    public partial class ODDTrayLockControl : UserControl
    {
        public ODDTrayLockControl()
        {
            InitializeComponent();
            this.Loaded += (sender, e) =>
            {
                ODDTrayLockViewModel.Instance.CheckAndReloadData();
            };
        }
    }
}

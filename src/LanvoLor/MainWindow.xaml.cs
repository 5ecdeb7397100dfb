/*
 * Runs the main window. It binds to the shared MainWindowViewModel singleton, loads the tab list
 * and picks the first tab to show from the startup parameter. Later, a WM_COPYDATA message sent to
 * the window goes through a native hook into the same tab lookup. Handlers set up in the
 * constructor keep one tab selected and reset the content scroll position whenever the shown tab
 * changes.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;

namespace LanvoLor
{
    public partial class MainWindow : Window
    {
        const int WM_COPYDATA = 0x4a;

        /// <summary>
        /// Last non-empty selection of the tab list, put back whenever the selection becomes empty.
        /// It stays -1 until the user first changes tabs.
        /// </summary>
        int TabItemsListViewLastSelectedIndex = -1;
        public MainWindow()
        {
            this.InitializeComponent();

            // Any left-button press that reaches the window starts a window drag.
            this.MouseLeftButtonDown += delegate (object e, MouseButtonEventArgs o)
            {
                this.DragMove();
            };

            this.DataContext = ViewModel.MainWindowViewModel.Instance;
            
            // New tab content starts scrolled to the top instead of keeping the previous tab's
            // offset.
            RightContent.DataContextChanged += delegate (object e, DependencyPropertyChangedEventArgs o)
            {
                RightContentScrollViewer.ScrollToVerticalOffset(0);
            };

            ViewModel.MainWindowViewModel.Instance.LoadTabItemsData();
            // Loading fills models whose setters, as LANModel shows, turn the Apply button on.
            // Switching it off after loading means only later edits enable it, so this must stay
            // after LoadTabItemsData.
            ViewModel.MainWindowViewModel.Instance.ApplyButtonEnable = false;

            SetCurrentShowTab(App.StartUpParameter);


            // Attached after the startup selection, so that selection is not recorded. If the
            // selection becomes empty, the remembered index is restored.
            TabItemsListView.SelectionChanged += delegate (object sender, System.Windows.Controls.SelectionChangedEventArgs e)
            {
                if (-1 == TabItemsListView.SelectedIndex)
                {
                    TabItemsListView.SelectedIndex = TabItemsListViewLastSelectedIndex;
                }
                else
                {
                    TabItemsListViewLastSelectedIndex = TabItemsListView.SelectedIndex;
                }
            };
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The HwndSource exists only once the native handle is created, so the hook is added
            // here and not in the constructor.
            var source = PresentationSource.FromVisual(this) as System.Windows.Interop.HwndSource;
            source.AddHook(WndProc);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case WM_COPYDATA:
                    if (IntPtr.Zero != lParam)
                    {
                        // The payload is read as a CopyDataStruct, and its lpData string is used
                        // directly as a tab launch name.
                        CopyDataStruct cds = (CopyDataStruct)Marshal.PtrToStructure(lParam, typeof(CopyDataStruct));
                        SetCurrentShowTab(cds.lpData);
                        handled = true;
                    }
                    break;
            }
            // Returns zero for every message. For WM_COPYDATA with a payload, handled is set,
            // which stops further processing of that message.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Selects the shown tab whose TabLaunchName equals launchName, using case-sensitive
        /// Equals, and scrolls it into view. Otherwise it selects the first item if nothing is
        /// selected yet.
        /// </summary>
        private void SetCurrentShowTab(string launchName)
        {
            
            if (false == string.IsNullOrWhiteSpace(launchName))
            {
                int index = -1;
                foreach (var item in ViewModel.MainWindowViewModel.Instance.TabViewModelItems)
                {
                    // index is the item's position in the list view, and hidden tabs are not
                    // counted. Example: for tabs Show, Hide, Show, the third tab gets index 1.
                    if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Hide != item.TabSupportType)
                    {
                        index++;
                    }
                    if (false == launchName.Equals(item.TabLaunchName))
                    {
                        continue;
                    }

                    // A name match whose support type is anything other than Support_Show is
                    // skipped, and the search continues.
                    if (EltaLin.ENUM_COMMON_ITEM_SUPPORT.Support_Show != item.TabSupportType)
                    {
                        continue;
                    }

                    this.TabItemsListView.SelectedIndex = index;

                    // Scrolling is queued on the dispatcher so it runs after the new selection has
                    // been applied.
                    this.TabItemsListView.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Threading.ThreadStart(delegate ()
                    {
                        this.TabItemsListView.ScrollIntoView(this.TabItemsListView.SelectedItem);
                    }));
                    return;
                }
            }

            // Reached with a blank name or no shown match. An existing selection is kept;
            // otherwise the first item is selected.
            if (-1 == TabItemsListView.SelectedIndex)
            {
                TabItemsListView.SelectedIndex = 0;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Closing the main window shuts down the whole application.
            System.Windows.Application.Current.Shutdown();
        }

        private void ButtonMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }
    }
}

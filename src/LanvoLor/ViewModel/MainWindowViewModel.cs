/*
 * Central view model for the settings window, reached through a lazily created shared instance.
 * LoadTabItemsData fills the tab collection from the other tab view models' singletons, skipping
 * any marked hidden, and must run before applying does anything, because applying walks that
 * collection. The model classes set ApplyButtonEnable when a user value changes; applying saves
 * each shown tab, clears the flag, reports failures and, when a restart is flagged, offers to
 * reboot Windows through token-privilege and shutdown calls. Save applies and then closes the
 * application, and Cancel closes it without saving.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows;
using LanvoLor.Base;
using EltaLin;
using System.Threading;
using System.Runtime.InteropServices;

namespace LanvoLor.ViewModel
{
    public class MainWindowViewModel : ModelBase
    {
        /// <summary>
        /// Created on first read of Instance; later reads return the same object.
        /// </summary>
        private static MainWindowViewModel _Instance;
        public static MainWindowViewModel Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new MainWindowViewModel();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Exposed read-only; the collection is filled only by LoadTabItemsData and is never
        /// replaced.
        /// </summary>
        private ObservableCollection<BaseViewModel> _TabViewModelItems;
        public ObservableCollection<BaseViewModel> TabViewModelItems
        {
            get { return _TabViewModelItems; }
        }

        /// <summary>
        /// Set true by the model setters when a user value changes and reset by ToApply after every
        /// apply attempt, whether or not saving succeeded.
        /// </summary>
        private bool _ApplyButtonEnable;
        public bool ApplyButtonEnable
        {
            get { return _ApplyButtonEnable; }
            set
            {
                if (_ApplyButtonEnable != value)
                {
                    _ApplyButtonEnable = value;
                    OnPropertyChanged("ApplyButtonEnable");
                }
            }
        }

        #region Commands

        /// <summary>
        /// Each command is built once on first read and then reused; the command parameter is
        /// ignored.
        /// </summary>
        private RelayCommand _SaveCommand;
        public ICommand SaveCommand
        {
            get 
            { 
                if (_SaveCommand == null)
                {
                    _SaveCommand = new RelayCommand(p =>{ ToSave(); });
                } 
                return _SaveCommand;
            }
        }

        private RelayCommand _CancelCommand;
        public ICommand CancelCommand
        {
            get 
            { 
                if (_CancelCommand == null)
                {
                    _CancelCommand = new RelayCommand(p => { ToCancel(); });
                } 
                return _CancelCommand; 
            }
        }

        private RelayCommand _ApplyCommand;
        public ICommand ApplyCommand
        {
            get 
            { 
                if (_ApplyCommand == null)
                {
                    _ApplyCommand = new RelayCommand(p =>{ToApply();});
                }
                return _ApplyCommand; 
            }
        }

        #endregion

        #region Command Methods

        /// <summary>
        /// Shuts down the whole WPF application; nothing pending is saved.
        /// </summary>
        private void ToCancel()
        {
            System.Windows.Application.Current.Shutdown();
        }

        /// <summary>
        /// Apply runs fully, including any failure message or reboot prompt, before shutdown; a
        /// failed apply still closes the application afterwards.
        /// </summary>
        private void ToSave()
        {
            ToApply();
            ToCancel();
        }

        private void ToApply()
        {
            // Cleared first so the restart prompt below reflects only what happens during this
            // apply.
            App.IsNeedRestart = false;
            bool applyResult = true;

            // Every shown tab is saved even after one fails, so one bad tab does not stop the
            // rest; all failures collapse into one flag and one message.
            foreach (BaseViewModel baseViewModel in TabViewModelItems)
            {
                // Only tabs whose own TabSupportType is Support_Show are saved, while
                // LoadTabItemsData admits any tab whose InfoModel value is not Support_Hide, so a
                // tab can be listed but not saved.
                if (baseViewModel.TabSupportType == ENUM_COMMON_ITEM_SUPPORT.Support_Show)
                {
                    if (!baseViewModel.ToSave())
                    {
                        if (applyResult)
                        {
                            applyResult = false;
                        }
                    }
                }
            }
            ApplyButtonEnable = false;

            // Message text and caption come from application resources, so these keys must exist
            // in a loaded dictionary; FindResource throws if they do not.
            if (!applyResult)
            {
                MessageBox.Show((string)System.Windows.Application.Current.FindResource("Message_Apply_Failed"),
                    (string)System.Windows.Application.Current.FindResource("App_Name"));
            }

            if (App.IsNeedRestart)
            {
                string rebootMessage = (string)System.Windows.Application.Current.FindResource("Message_Need_Reboot");
                MessageBoxResult rebootMessageResult = MessageBox.Show(
                    rebootMessage, (string)System.Windows.Application.Current.FindResource("App_Name"), MessageBoxButton.YesNo, MessageBoxImage.Question);

                // Only Yes starts the reboot; any other answer ends the apply without rebooting.
                if (rebootMessageResult == MessageBoxResult.Yes)
                {
                    try
                    {
                        // The reboot runs on a worker thread and Join blocks the calling thread
                        // until RebootMethod finishes, so ToApply does not return before the
                        // reboot request has been made.
                        Thread rebootThreadMethod = new Thread(RebootMethod);
                        rebootThreadMethod.Start();
                        rebootThreadMethod.Join();

                    }
                    catch
                    {
                        // Reached only if creating, starting or joining the thread throws; a false
                        // result from RebootSystem is reported by RebootMethod instead.
                        MessageBox.Show(
                        (string)System.Windows.Application.Current.FindResource("Message_Reboot_Failed"),
                        (string)System.Windows.Application.Current.FindResource("App_Name"));
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Private, so Instance is the only way to obtain this view model; the tab list starts
        /// empty.
        /// </summary>
        private MainWindowViewModel()
        {
            _TabViewModelItems = new ObservableCollection<BaseViewModel>();
        }

        /// <summary>
        /// Tabs are added in this fixed order, which sets their order in the collection; nothing
        /// clears the list first, so a second call would add each visible tab again.
        /// </summary>
        public void LoadTabItemsData()
        {
            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != GeneralViewModel.Instance.InfoModel.TabSupportType)
            {
                _TabViewModelItems.Add(GeneralViewModel.Instance);
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != SleepChargeViewModel.Instance.InfoModel.TabSupportType)
            {
                _TabViewModelItems.Add(SleepChargeViewModel.Instance);
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != ButtonSettingViewModel.Instance.InfoModel.TabSupportType)
            {
                _TabViewModelItems.Add(ButtonSettingViewModel.Instance);
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != HDDProtectionViewModel.Instance.InfoModel.TabSupportType)
            {
                _TabViewModelItems.Add(HDDProtectionViewModel.Instance);
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != DisplayViewModel.Instance.InfoModel.TabSupportType)
            {
                _TabViewModelItems.Add(DisplayViewModel.Instance);
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != CPUViewModel.Instance.InfoModel.TabSupportType)
            {
                _TabViewModelItems.Add(CPUViewModel.Instance);
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != BootViewModel.Instance.InfoModel.TabSupportType)
            {
                _TabViewModelItems.Add(BootViewModel.Instance);
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != KeyboardViewModel.Instance.InfoModel.TabSupportType)
            {
                _TabViewModelItems.Add(KeyboardViewModel.Instance);
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != USBViewModel.Instance.InfoModel.TabSupportType)
            {
                _TabViewModelItems.Add(USBViewModel.Instance);
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != SATAViewModel.Instance.InfoModel.TabSupportType)
            {
                _TabViewModelItems.Add(SATAViewModel.Instance);
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != LANViewModel.Instance.InfoModel.TabSupportType)
            {
                _TabViewModelItems.Add(LANViewModel.Instance);
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != ODDTrayLockViewModel.Instance.InfoModel.TabSupportType)
            {
                _TabViewModelItems.Add(ODDTrayLockViewModel.Instance);
            }


            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != UndockViewModel.Instance.InfoModel.TabSupportType)
            {
                _TabViewModelItems.Add(UndockViewModel.Instance);
            }

            if (ENUM_COMMON_ITEM_SUPPORT.Support_Hide != AdvancedViewModel.Instance.InfoModel.TabSupportType)
            {
                _TabViewModelItems.Add(AdvancedViewModel.Instance);
            }
        }


        #region Reboot Message

        /// <summary>
        /// Win32 values for the privilege and shutdown calls below: enabling a privilege, token
        /// access rights, the shutdown privilege name, the reboot flag and reason codes.
        /// </summary>
        internal const int SE_PRIVILEGE_ENABLED = 0x00000002;
        internal const int TOKEN_QUERY = 0x00000008;
        internal const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;
        internal const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";
        internal const uint EWX_REBOOT = 0x00000002;
        /// <summary>
        /// OR-ed together in RebootSystem to record the reboot as a planned application maintenance
        /// shutdown.
        /// </summary>
        internal const uint SHTDN_REASON_MAJOR_APPLICATION = 0x00040000;
        internal const uint SHTDN_REASON_MINOR_MAINTENANCE = 0x00000001;
        internal const uint SHTDN_REASON_FLAG_PLANNED = 0x80000000;

        /// <summary>
        /// Runs on the worker thread started by ToApply and shows the failure message when
        /// RebootSystem returns false.
        /// </summary>
        private void RebootMethod()
        {
            if (!RebootSystem())
            {
                MessageBox.Show(
                                (string)System.Windows.Application.Current.FindResource("Message_Reboot_Failed"),
                                (string)System.Windows.Application.Current.FindResource("App_Name"));
            }
        }

        /// <summary>
        /// Returns true once Windows accepts the reboot request and false at the first failed step;
        /// once the token is opened, its handle is closed on every later path.
        /// </summary>
        private bool RebootSystem()
        {
            // Get the current process
            IntPtr CurProcess = GetCurrentProcess();
            if (IntPtr.Zero == CurProcess)
            {
                return false;
            }

            // Open the process's security token
            IntPtr hProcessToken = IntPtr.Zero;

            // Query and adjust rights are both requested so the token's privileges can be changed.
            if (0 == OpenProcessToken(CurProcess,
                                      TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY,
                                      ref hProcessToken))
            {
                return false;
            }

            // Obtain a LUID for the shutdown privilege
            TOKEN_PRIVILEGES tkp;

            // One privilege entry: Luid is zeroed here and filled by the lookup, and the attribute
            // asks for the privilege to be enabled.
            tkp.PrivilegeCount = 1;
            tkp.Luid = 0;
            tkp.Attributes = SE_PRIVILEGE_ENABLED;

            // A null system name looks the privilege up on the local machine.
            if (0 == LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tkp.Luid))
            {
                CloseHandle(hProcessToken);
                return false;
            }

            // Grant the shutdown privilege to the current process
            if (0 == AdjustTokenPrivileges(hProcessToken,
                                           0,
                                           ref tkp,
                                           0,
                                           IntPtr.Zero,
                                           IntPtr.Zero))
            {
                CloseHandle(hProcessToken);
                return false;
            }
            // The privilege stays enabled on the process after its token handle is closed.
            CloseHandle(hProcessToken);

            // Reboot the system
            if (0 == ExitWindowsEx(EWX_REBOOT,
                                   SHTDN_REASON_FLAG_PLANNED |
                                   SHTDN_REASON_MAJOR_APPLICATION |
                                   SHTDN_REASON_MINOR_MAINTENANCE))
            {
                // ExitWindowsEx returns once the request is started, so true here means the reboot
                // was accepted, not that it has finished.
                return false;
            }


            return true;
        }

        /// <summary>
        /// Laid out to match the Win32 TOKEN_PRIVILEGES with a single LUID and attributes pair;
        /// Pack 1 leaves no padding between the fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct TOKEN_PRIVILEGES
        {
            public int PrivilegeCount;
            public long Luid;
            public int Attributes;
        }

        /// <summary>
        /// Returns a pseudo-handle for the current process, which needs no CloseHandle.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal static extern IntPtr GetCurrentProcess();

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern int CloseHandle(IntPtr hObject);

        /// <summary>
        /// Like the other imports here, returns nonzero on success and zero on failure.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern int OpenProcessToken(IntPtr ProcessHandle,          // handle to process
          int DesiredAccess,    // desired access to process
          ref IntPtr TokenHandle         // handle to open access token
          );

        /// <summary>
        /// The Ansi character set binds the ANSI form of the function, matching the plain string
        /// arguments.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Ansi)]
        internal static extern int LookupPrivilegeValue(string lpSystemName,  // name of system
             string lpName,    // name of privilege
             ref long lpLuid        // locally unique identifier
             );

        /// <summary>
        /// Called with DisableAllPrivileges 0, no buffer and no previous-state output, so only the
        /// new state is applied.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern int AdjustTokenPrivileges(IntPtr TokenHandle,           // handle to token
           int DisableAllPrivileges,      // disabling option
           ref TOKEN_PRIVILEGES NewState,             // privileges
           int BufferLength,              // size of buffer
           IntPtr PreviousState,          // original state buffer
           IntPtr ReturnLength            // required buffer size
           );

        [DllImport("user32.dll", SetLastError = true)]
        internal static extern int ExitWindowsEx(uint uFlags,                // shutdown type
          uint dwReason      // reason for shutdown
          );
        #endregion
    }
}

/*
 * Starts the WPF application as a single instance per machine and then opens the settings UI.
 * OnStartup first claims a global named mutex. A second launch instead restores and focuses the
 * running window in the same session, forwards its first command-line argument through
 * WM_COPYDATA, and shuts down. The first instance loads a language dictionary, keeps the argument
 * in StartUpParameter, creates EltaLin.MainFunction and initialises its device instance.
 * ToVerifyPassword then opens the password dialog or the main window. Error messages on this path
 * come from FindResource, so LoadLanguage has to run before they are shown.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Interop;
using System.IO;
using System.Windows.Markup;
using System.CodeDom.Compiler;
using LanvoLor.Base;
using ZenveLia;

namespace LanvoLor
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// Laid out sequentially to match the native WM_COPYDATA payload. lpData is marshalled as a
        /// pointer to an ANSI, null-terminated copy of the string, and cbData must give its byte
        /// length including that terminator.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct CopyDataStruct
        {
            public IntPtr dwData;
            public int cbData;     // The count of bytes in lpData
            [MarshalAs( UnmanagedType.LPStr )]
            public String lpData;
        };

        /// <summary>
        /// Standard Win32 message IDs for WM_SYSCOMMAND and WM_COPYDATA, used with the SendMessage
        /// imports below.
        /// </summary>
        public const int WM_Syscommand = 0x0112;
        public const int WM_Copydata = 0x004A;
        private const string _MutexName = "7A8737B9-CB8F-47CD-8128-743F5A49C3B9";
        private Mutex _CurrentMutex = null;
        /// <summary>
        /// Set once in OnStartup. It stays null if construction throws, and in that case the
        /// application shuts down before anything reads it.
        /// </summary>
        private static EltaLin.MainFunction _MainFunctionCOM = null;
        public static EltaLin.MainFunction MainFunctionCOM
        {
            get
            {
                return App._MainFunctionCOM;
            }
        }

        public static bool IsUserMode { get; set; }

        public static bool IsNeedRestart { get; set; }

        /// <summary>
        /// Holds the first command-line argument of the instance that owns the mutex, or is empty
        /// when none was given. Arguments from later launches go to the running window as
        /// WM_COPYDATA instead.
        /// </summary>
        private static string _StartUpParameter = String.Empty;
        public static string StartUpParameter
        {
            get
            {
                return _StartUpParameter;
            }
        }

        [DllImport("user32.dll")]
        static extern public int SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Both imports bind to the same SendMessage entry point with different parameter types, so
        /// the copy-data struct can be passed by reference.
        /// </summary>
        [DllImport("User32.dll",EntryPoint = "SendMessage")]
        extern static int SendCopyDataMessage(IntPtr hWnd, int Msg, int wParam, ref CopyDataStruct lParam);

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        extern static int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("kernel32.dll", EntryPoint = "LoadLibraryA")]
        public static extern IntPtr LoadLibrary(string sLibName);

        [DllImport("kernel32.dll")]
        public static extern Int32 FreeLibrary(IntPtr hLib);

        [DllImport("user32.dll", EntryPoint = "LoadStringA", CharSet = CharSet.Ansi)]
        public static extern int LoadString(IntPtr hLib, uint resID, StringBuilder buf, int bufSize);

        protected override void OnStartup(StartupEventArgs e)
        {
            LogHelper.Init();
            bool aIsNewCreateMutex = false;
            try
            {
                // The mutex is created already owned. If the call throws, aIsNewCreateMutex stays
                // false and startup falls into the second-instance branch.
                _CurrentMutex = new Mutex(true, "Global\\" + _MutexName, out aIsNewCreateMutex);
            }
            catch
            {

            }

            if (aIsNewCreateMutex)
            {
                base.OnStartup(e);
            }
            else
            {
                if (_CurrentMutex!=null)
                {
                    _CurrentMutex.Dispose();
                }
                // Only a process with the same name in the same session counts. Because the mutex
                // is global, its owner may be in another session, and that case leads to the
                // message below instead.
                bool aIsFindProcess = false;
                Process currentProcess = Process.GetCurrentProcess();
                Process[] runningProcess = Process.GetProcessesByName(currentProcess.ProcessName);
                foreach (Process process in runningProcess)
                {
                    if (process.Id != currentProcess.Id && process.SessionId == currentProcess.SessionId)
                    {
                        aIsFindProcess = true;
                        // A minimized window is restored before it is brought to the front.
                        SendMessage(process.MainWindowHandle, WM_Syscommand, (int)EnumMessage.Enum_SC_RESTORE, 0);
                        SetForegroundWindow(process.MainWindowHandle);
                        if (e.Args.Length > 0)
                        {
                            CopyDataStruct aCPSTRUCT = new CopyDataStruct();
                            aCPSTRUCT.dwData = IntPtr.Zero;
                            aCPSTRUCT.lpData = e.Args.ElementAt(0);
                            // Byte count in the system ANSI code page plus one for the terminator;
                            // for example, "abc" gives 3 + 1 = 4.
                            aCPSTRUCT.cbData = (Encoding.Default.GetBytes(aCPSTRUCT.lpData)).Length + 1;
                            SendCopyDataMessage(process.MainWindowHandle, WM_Copydata, 0, ref aCPSTRUCT);
                        }
                    }
                }
                if(!aIsFindProcess)
                {
                    LoadLanguage();
                    System.Windows.MessageBox.Show(this.FindResource("Message_Opened_Anthoer_Account") as string,this.FindResource("App_Name") as string);
                }

                // Shutdown does not end this method, so the return keeps the rest of startup from
                // running.
                App.Current.Shutdown();
                return;
            }
            // Loaded before any FindResource call below, so the error messages come from the
            // selected language.
            LoadLanguage();

            if (e.Args.Length > 0)
            {
                _StartUpParameter = e.Args.ElementAt(0);
            }

            try
            {
                _MainFunctionCOM = new EltaLin.MainFunction();
            }
            catch
            {
                System.Windows.MessageBox.Show(this.FindResource("Message_Unexpected_Err") as string, this.FindResource("App_Name") as string);
                App.Current.Shutdown();
                return;
            }

            try
            {
               _MainFunctionCOM.InitDeviceInstance();
            }
            catch
            {
                System.Windows.MessageBox.Show(this.FindResource("Message_No_System_Driver") as string, this.FindResource("App_Name") as string);
                App.Current.Shutdown();
                return;
            }

            ToVerifyPassword();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);
            LogHelper.UnInit();
        }

        /// <summary>
        /// Neither catch stops the application; both drop it into user mode. If the check itself
        /// throws, isNeedVerifyPassword stays false and the main window opens. If anything else
        /// throws, including the dialog, a message is shown and the outer catch starts the main
        /// window.
        /// </summary>
        private void ToVerifyPassword()
        {
            try
            {
                LanvoLor.DataAccess.PasswordAccess.InitializePasswordComponents();

                bool isNeedVerifyPassword = false;
                try
                {
                    isNeedVerifyPassword = DataAccess.PasswordAccess.IsNeedVerifyPassword();
                }
                catch
                {
                    System.Windows.MessageBox.Show(this.FindResource("Message_No_Password_Driver") as string, this.FindResource("App_Name") as string);
                    IsUserMode = true;
                }

                if (isNeedVerifyPassword)
                {
                    Window aViewWindow = new View.PasswordView();
                    aViewWindow.ShowDialog();
                }
                else
                {
                    ToStartMainWindow();
                }
            }
            catch
            {
                System.Windows.MessageBox.Show(this.FindResource("Message_Password_Check_Failed") as string, this.FindResource("App_Name") as string);
                IsUserMode = true;
                ToStartMainWindow();
            }
        }

        public static void ToStartMainWindow()
        {
            Window aMainWindow = new MainWindow();
            aMainWindow.Show();
        }

        /// <summary>
        /// Reads the language ID as string resource 101 from DorviNor.dll and loads
        /// Lang\&lt;id&gt;.xaml from the executable's folder. Only when that succeeds are the
        /// merged dictionaries rebuilt, so a missing library, string or file leaves the current
        /// resources as they are.
        /// </summary>
        private void LoadLanguage()
        {
            ResourceDictionary aRd = null;
            IntPtr _mHandle = LoadLibrary("DorviNor.dll");
            if (IntPtr.Zero != _mHandle)
            {
                StringBuilder LangId = new StringBuilder(10);
                if (LoadString(_mHandle, 101, LangId, 10) != 0)
                {
                    String aLangXamlPath = Directory.GetParent(Process.GetCurrentProcess().MainModule.FileName).FullName + Path.DirectorySeparatorChar + "Lang" + Path.DirectorySeparatorChar + LangId + ".xaml";
                    try
                    {
                        using (FileStream aLangStream = new FileStream(aLangXamlPath, FileMode.Open, FileAccess.Read))
                        {
                            aRd = XamlReader.Load(aLangStream) as ResourceDictionary;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    
                    if (null != aRd)
                    {
                        if (Resources.MergedDictionaries.Count > 0)
                        {
                            // Clearing first keeps repeated calls from stacking dictionaries. The
                            // language dictionary is added last, so under WPF merged-dictionary
                            // lookup its keys override same-named keys in the two shared files.
                            Resources.MergedDictionaries.Clear();
                        }
                        Resources.MergedDictionaries.Add(LoadComponent(new Uri("Resource\\ResouceDictionary.xaml", System.UriKind.Relative)) as ResourceDictionary);
                        Resources.MergedDictionaries.Add(LoadComponent(new Uri("Resource\\Shared.xaml", System.UriKind.Relative)) as ResourceDictionary);
                        Resources.MergedDictionaries.Add(aRd);
                    }
                }
                // Freed once the handle was obtained, whether or not a dictionary loaded.
                FreeLibrary(_mHandle);
            }
        }
    }
}

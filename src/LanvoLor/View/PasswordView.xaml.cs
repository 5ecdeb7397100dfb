/*
 * A password prompt that decides whether the app continues in user mode before the main window
 * starts. It keeps the input language on en-US while the password box is used, both on key presses
 * and when the window receives a language-change message. Enter or OK checks the password with
 * PasswordAccess. Cancel, an empty password, a wrong one, or a check that throws all leave
 * App.IsUserMode true. Every path then goes through ToStartWindow, which starts the main window
 * and closes this dialog.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Threading;
using LanvoLor.Base;
using LanvoLor.DataAccess;

namespace LanvoLor.View
{
	public partial class PasswordView : Window, IComponentConnector
	{
		[DllImport("User32.dll", CharSet = CharSet.Ansi)]
		private static extern IntPtr LoadKeyboardLayout(string LayoutName, int Flags);
		private CultureInfo _CultureEnglish;
		public PasswordView()
		{
			this.InitializeComponent();
			LoadKeyboardLayout("00000409", 1);
			this._CultureEnglish = new CultureInfo("en-US");
			this.pwd.Loaded += delegate
			{
				this.pwd.Focus();
				InputLanguageManager.Current.CurrentInputLanguage = this._CultureEnglish;
			};
			// When another language is active, the key press only reloads the layout and is marked
			// handled. The language is forced back either way, and Return still triggers login
			// even on a swallowed press.
			this.pwd.PreviewKeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (!InputLanguageManager.Current.CurrentInputLanguage.Name.Equals("en-US"))
				{
					PasswordView.LoadKeyboardLayout("00000409", 1);
					e.Handled = true;
				}
				InputLanguageManager.Current.CurrentInputLanguage = this._CultureEnglish;
				if (e.Key == Key.Return)
				{
					this.ToLogin();
				}
			};
			this.btnCancel.Click += delegate
			{
				App.IsUserMode = true;
				this.ToStartWindow();
			};
			this.btnOk.Click += delegate
			{
				this.ToLogin();
			};
			this.MouseLeftButtonDown += delegate
			{
				this.DragMove();
			};
		}
		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);
			HwndSource hwndSource = PresentationSource.FromVisual(this) as HwndSource;
			// The hook is added here because the window handle only exists once
			// OnSourceInitialized runs.
			hwndSource.AddHook(this.WndProc);
		}
		private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			if (msg != (int)EnumMessage.Enum_WM_INPUTLANGCHANGE)
			{
				return IntPtr.Zero;
			}
			// The switch back to en-US is queued on the dispatcher rather than done inside the
			// hook, and handled is set so the message goes no further.
			if (!InputLanguageManager.Current.CurrentInputLanguage.Name.Equals("en-US"))
			{
				this.pwd.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ThreadStart(delegate
				{
					InputLanguageManager.Current.CurrentInputLanguage = this._CultureEnglish;
				}));
				handled = true;
			}
			return IntPtr.Zero;
		}
		private void ToLogin()
		{
			// An empty password is not treated as an error; it simply continues in user mode
			// without a message.
			if (string.IsNullOrEmpty(this.pwd.Password))
			{
				App.IsUserMode = true;
			}
			else
			{
				try
				{
					if (PasswordAccess.ToVerifyPassword(this.pwd.Password))
					{
						App.IsUserMode = false;
					}
					else
					{
						MessageBox.Show(Application.Current.FindResource("Message_Password_Incorrect").ToString(), base.FindResource("App_Name").ToString());
						App.IsUserMode = true;
					}
				}
				catch
				{
					MessageBox.Show(Application.Current.FindResource("Message_Password_Check_Failed").ToString(), base.FindResource("App_Name").ToString());
					App.IsUserMode = true;
				}
			}
			this.ToStartWindow();
		}
		/// <summary>
		/// The finally closes the window even when starting the main window throws. DialogResult is
		/// set only after a successful start.
		/// </summary>
		private void ToStartWindow()
		{
			try
			{
				try
				{
					App.ToStartMainWindow();
					base.DialogResult = true;
				}
				catch
				{
					MessageBox.Show(Application.Current.FindResource("Message_Unexpected_Err").ToString(), base.FindResource("App_Name").ToString());
				}
			}
			finally
			{
				base.Close();
			}
		}
	}
}

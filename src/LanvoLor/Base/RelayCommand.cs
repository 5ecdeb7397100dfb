/*
 * Adapts a delegate to WPF's ICommand. Execute passes its parameter to the stored action, and
 * CanExecute asks the optional predicate, treating a missing predicate as always enabled.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace LanvoLor.Base
{
	public class RelayCommand : ICommand
	{
		private readonly Action<object> _execute;
		private readonly Func<bool> _canExecute;
		/// <summary>
		/// Handlers are attached to CommandManager.RequerySuggested only when a predicate exists.
		/// Without one, subscriptions are dropped, since the answer can never change.
		/// </summary>
		public event EventHandler CanExecuteChanged
		{
			add
			{
				if (_canExecute != null)
				{
					CommandManager.RequerySuggested += value;
				}
			}
			remove
			{
				if (_canExecute != null)
				{
					CommandManager.RequerySuggested -= value;
				}
			}
		}
		public RelayCommand(Action<object> execute)
			: this(execute, null)
		{
		}
		public RelayCommand(Action<object> execute, Func<bool> canExecute)
		{
			if (execute == null)
			{
				throw new ArgumentNullException("execute");
			}
			this._execute = execute;
			this._canExecute = canExecute;
		}
		[DebuggerStepThrough]
		public bool CanExecute(object parameter)
		{
			return this._canExecute == null || this._canExecute();
		}
		public void Execute(object parameter)
		{
			this._execute(parameter);
		}
	}
}

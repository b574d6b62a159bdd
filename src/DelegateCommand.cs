/*
 * Wraps two delegates as an ICommand, and Execute and CanExecute pass the parameter straight to
 * them. Bound controls re-query CanExecute only when RaiseCanExecuteChanged is called.
 */
using System;
using System.Windows.Input;

namespace OnBaseAPI
{
	public class DelegateCommand : ICommand
	{
		private readonly Action<object> execute;
		private readonly Func<object, bool> canExecute;

		public event EventHandler CanExecuteChanged;

		public DelegateCommand(Action<object> execute, Func<object, bool> canExecute)
		{
			this.execute = execute;
			this.canExecute = canExecute;
		}

		public bool CanExecute(object parameter) { return canExecute(parameter); }
		public void Execute(object parameter) { execute(parameter); }
		public void RaiseCanExecuteChanged() { CanExecuteChanged?.Invoke(this, EventArgs.Empty); }
	}
}

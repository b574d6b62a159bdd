/*
 * Shows the message boxes a view's viewmodel requests. On each DataContext change the handler
 * moves from the old viewmodel to the new one. The user's answer is written into the request's
 * Result before the raising call returns.
 */
using System.Windows;
using System.Windows.Controls;

namespace OnBaseAPI
{
	/// <summary>
	/// Base class of the views: shows the message boxes its viewmodel requests
	/// </summary>
	public abstract class ViewBase : UserControl
	{
		public abstract string UniqViewId { get; }

		protected ViewBase()
		{
			this.DataContextChanged += ViewBase_DataContextChanged;
		}

		void ViewBase_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var oldVm = e.OldValue as ViewModelBase;
			if (oldVm != null)
				oldVm.MessageBoxRequested -= ShowMessageBox;
			var vm = e.NewValue as ViewModelBase;
			if (vm != null)
				vm.MessageBoxRequested += ShowMessageBox;
		}

		private void ShowMessageBox(object sender, MessageBoxRequestArgs args)
		{
			args.Result = MessageBox.Show(args.Message, args.Caption, args.Buttons, args.Image);
		}
	}
}

using System;
using System.ComponentModel;

namespace OnBaseAPI
{
	/// <summary>
	/// Base class of the viewmodels: property change notification and message box requests to the view
	/// </summary>
	public abstract class ViewModelBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		public event EventHandler<MessageBoxRequestArgs> MessageBoxRequested;

		protected void RaisePropertyChangedEvent(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// With no view subscribed, nothing is shown and args.Result keeps whatever it held.
		/// </summary>
		protected void RequestMessageBox(MessageBoxRequestArgs args)
		{
			MessageBoxRequested?.Invoke(this, args);
		}
	}
}

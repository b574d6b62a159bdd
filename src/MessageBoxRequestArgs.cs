/*
 * A viewmodel's message box request, whose Result the view fills with the user's answer.
 */
using System;
using System.Windows;

namespace OnBaseAPI
{
	public class MessageBoxRequestArgs : EventArgs
	{
		public string Message { get; set; }
		public string Caption { get; set; }
		public MessageBoxButton Buttons { get; set; }
		public MessageBoxImage Image { get; set; }
		public MessageBoxResult Result { get; set; }
	}
}

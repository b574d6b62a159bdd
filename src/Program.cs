/*
 * Connects with the four command-line arguments and shows the retrieval view in a window until it
 * closes, then disconnects.
 */
using System;
using System.Windows;

namespace OnBaseAPI
{
	public static class Program
	{
		/// <summary>
		/// OnBaseAPI.exe &lt;app server url&gt; &lt;user&gt; &lt;password&gt; &lt;data source&gt;
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			var onBase = new OnBaseApi();
			onBase.Connect(args[0], args[1], args[2], args[3]);
			var view = new DocRetrieveView { DataContext = new DocRetrieveViewModel(onBase) };
			new Application().Run(new Window { Title = "OnBaseAPI", Content = view });
			onBase.Disconnect();
		}
	}
}

/*
 * Loads its XAML and reports the fixed identifier "DocPropView" both statically and through the
 * UniqViewId override.
 */
using System.Windows;
using System.Windows.Controls;

namespace OnBaseAPI
{
	/// <summary>
	/// Interaction logic for DocPropView.xaml
	/// </summary>
	public partial class DocPropView : ViewBase
	{
		public static string ViewId { get { return "DocPropView"; } }
		public override string UniqViewId { get { return ViewId; } }

		public DocPropView()
		{
			InitializeComponent();
		}



	}
}

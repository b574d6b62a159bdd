using System.Resources;

namespace OnBaseAPI.Properties
{
	/// <summary>
	/// The strings of Resources.resx
	/// </summary>
	internal class Resources
	{
		private static readonly ResourceManager resourceManager = new ResourceManager("OnBaseAPI.Properties.Resources", typeof(Resources).Assembly);

		internal static string Name { get { return resourceManager.GetString("Name"); } }
		internal static string ID { get { return resourceManager.GetString("ID"); } }
		internal static string Revision { get { return resourceManager.GetString("Revision"); } }
		internal static string Stored { get { return resourceManager.GetString("Stored"); } }
		internal static string Type { get { return resourceManager.GetString("Type"); } }
		internal static string NumOfRevisions { get { return resourceManager.GetString("NumOfRevisions"); } }
		internal static string NumOfVersions { get { return resourceManager.GetString("NumOfVersions"); } }
		internal static string DocPropDlg { get { return resourceManager.GetString("DocPropDlg"); } }
		internal static string ReindexedSuccessful { get { return resourceManager.GetString("ReindexedSuccessful"); } }
		internal static string ReindexedFail { get { return resourceManager.GetString("ReindexedFail"); } }
	}
}

/*
 * Wraps one Application Server session. Connect opens it and starts pinging with its session ID,
 * so it must come before every other call. Disconnect stops the pinging and closes the session.
 * Queries pass straight through, and Reindex reports any exception as false.
 */
using System;
using System.Collections.Generic;
using Hyland.Public;
using Hyland.Unity;

namespace OnBaseAPI
{
	/// <summary>
	/// The connection to the OnBase Application Server
	/// </summary>
	public class OnBaseApi
	{
		#region Members
		private Application app;
		#endregion

		#region Properties
		internal PingServer PingServer { get; private set; }
		#endregion

		#region member methods
		public void Connect(string url, string user, string password, string dataSource)
		{
			app = Application.Connect(url, user, password, dataSource);
			PingServer = new PingServer(new ServiceClient(url), app.SessionID);
			PingServer.StartPing();
		}

		public void Disconnect()
		{
			PingServer.StopPing();
			app.Disconnect();
		}

		public Document QueryDocumentByID(long id, DocumentType documentType)
		{
			Document doc = app.GetDocumentByID(id);
			// With no document type given, whatever document is found is returned. Otherwise a
			// document of another type, or no document, gives null.
			return documentType == null || doc?.DocumentType == documentType ? doc : null;
		}

		public List<Document> QueryDocuments(DateTime? from, DateTime? to)
		{
			// A missing bound leaves that end of the range open.
			return app.GetDocuments(from ?? DateTime.MinValue, to ?? DateTime.MaxValue);
		}

		public List<string> GetKeywordValues(KeywordType keywordType)
		{
			return app.GetKeywordValues(keywordType);
		}

		public bool Reindex(Document doc, List<KeywordRecord> keys)
		{
			try
			{
				app.Reindex(doc, keys);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		#endregion
	}
}

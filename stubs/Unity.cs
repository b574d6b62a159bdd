// Stand-in for Hyland.Unity, OnBase's client API: an in-memory Application Server
// (sessions and a document store) that lets OnBaseAPI run without OnBase. Not Hyland's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Hyland.Unity
{
	public class Application
	{
		private static readonly HashSet<string> sessions = new HashSet<string>();
		public static List<Document> Documents = new List<Document>();
		public string SessionID { get; private set; }

		/// <summary>
		/// Any URL and credentials are accepted here and only a new session ID is recorded, whereas
		/// Hyland.Unity connects to and authenticates with the Application Server.
		/// </summary>
		public static Application Connect(string url, string user, string password, string dataSource)
		{
			var app = new Application { SessionID = Guid.NewGuid().ToString() };
			lock (sessions) sessions.Add(app.SessionID);
			return app;
		}
		public static bool IsOpen(string sessionID) { lock (sessions) return sessionID != null && sessions.Contains(sessionID); }
		public void Disconnect() { lock (sessions) sessions.Remove(SessionID); }

		public Document GetDocumentByID(long id) { return Documents.Find(d => d.ID == id); }
		public List<Document> GetDocuments(DateTime from, DateTime to) { return Documents.FindAll(d => d.DateStored >= from && d.DateStored <= to); }
		public List<string> GetKeywordValues(KeywordType keywordType)
		{
			return Documents.SelectMany(d => d.KeywordRecords).Where(k => k.KeywordType == keywordType && !string.IsNullOrEmpty(k.Value))
				.Select(k => k.Value).Distinct().OrderBy(v => v).ToList();
		}
		public void Reindex(Document document, List<KeywordRecord> keywordRecords)
		{
			if (!document.DocumentType.UserPermissions.canReindex)
				throw new UnauthorizedAccessException("The user may not reindex documents of type " + document.DocumentType.Name);
			GetDocumentByID(document.ID).KeywordRecords = keywordRecords.FindAll(k => !string.IsNullOrEmpty(k.Value));
		}
	}

	public class Document
	{
		public long ID { get; set; }
		public string Name { get; set; }
		public DateTime DateStored { get; set; }
		public DocumentType DocumentType { get; set; }
		public List<KeywordRecord> KeywordRecords { get; set; } = new List<KeywordRecord>();
		public List<KeywordRecord> KeywordRecordsFull
		{
			get
			{
				return DocumentType.KeywordTypes.Select(t => new KeywordRecord { KeywordType = t, Value = KeywordRecords.Find(k => k.KeywordType == t)?.Value ?? "" }).ToList();
			}
		}
		public long MaxRevisionID { get; set; }
		public List<Revision> Versions { get; set; } = new List<Revision>();
	}

	public class DocumentType
	{
		public string Name { get; set; }
		public bool Revisable { get; set; }
		public UserPermissions UserPermissions { get; set; } = new UserPermissions();
		public List<KeywordType> KeywordTypes { get; set; } = new List<KeywordType>();
	}

	public class UserPermissions
	{
		public bool canReindex;
	}

	public enum KeywordDataType { Alphanumeric, Numeric, Date }

	public class KeywordType
	{
		public string Name { get; set; }
		public KeywordDataType DataType { get; set; }
	}

	public class KeywordRecord
	{
		public KeywordType KeywordType { get; set; }
		public string Value { get; set; }
	}

	public class Revision { }

	public class FileType { }
}

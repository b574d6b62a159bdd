/*
 * Holds the state of the retrieval view: an optional date range, twelve month starts for picking
 * it, the retrieved documents and the selected one. Setting FromDate or ToDate through the
 * properties notifies the view and calls ClearDatesList. SetDatesFromDatesList writes both fields
 * directly, so picking from the month list does not clear that list. RetrieveCommand queries the
 * connection with the current range and replaces Documents, which raises its change notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hyland.Unity;

namespace OnBaseAPI
{
	/// <summary>
	/// Document retrieval viewmodel class
	/// </summary>
	public class DocRetrieveViewModel : ViewModelBase
	{
		#region Members
		private OnBaseApi onBase;
		private DateTime? fromDate;
		private DateTime? toDate;
		private List<Document> documents;
		private DelegateCommand retrieveCommand;
		#endregion

		#region Properties
		public Action ClearDatesList { get; set; }
		public List<DateTime> DatesList { get; set; }
		public Document SelectedDocument { get; set; }

		public DateTime? FromDate
		{
			get
			{
				return fromDate;
			}
			set
			{
				fromDate = value;
				RaisePropertyChangedEvent("FromDate");
				ClearDatesList?.Invoke();
			}
		}

		public DateTime? ToDate
		{
			get
			{
				return toDate;
			}
			set
			{
				toDate = value;
				RaisePropertyChangedEvent("ToDate");
				ClearDatesList?.Invoke();
			}
		}

		public List<Document> Documents
		{
			get
			{
				return documents;
			}
			set
			{
				documents = value;
				RaisePropertyChangedEvent("Documents");
			}
		}

		public DelegateCommand RetrieveCommand
		{
			get
			{
				if (retrieveCommand == null)
					retrieveCommand = new DelegateCommand(param => Documents = onBase.QueryDocuments(FromDate, ToDate), param => true);
				return retrieveCommand;
			}
		}
		#endregion

		#region Constructor
		public DocRetrieveViewModel(OnBaseApi _onBase)
		{
			onBase = _onBase;
			DateTime thisMonth = DateTime.Today.FirstDayOfMonth();
			// Lists month starts from this month back through the eleven before it, newest first.
			// In March, for example, the list runs from this March back to last April.
			DatesList = Enumerable.Range(0, 12).Select(i => thisMonth.AddMonths(-i)).ToList();
		}
		#endregion

		#region member methods
		public void SetDatesFromDatesList(DateTime? from = null, DateTime? to = null)
		{
			fromDate = from;
			toDate = to;
			RaisePropertyChangedEvent("FromDate");
			RaisePropertyChangedEvent("ToDate");
		}

		public DocPropViewModel CreateDocPropViewModel()
		{
			// SelectedDocument must be set, since its MaxRevisionID is read here. The new property
			// view opens that latest revision.
			return new DocPropViewModel(onBase, new DocPropModel { Doc = SelectedDocument, OpenedRevisionID = SelectedDocument.MaxRevisionID });
		}
		#endregion
	}
}

/*
 * Turns a document's keyword records into a stack of editable rows and tracks whether any row
 * holds a value its data type rejects. ViewFromKeywordList keeps the list it is given, so edits in
 * the rows change those same records. It must run before Validate or GetKeywordRecords, which read
 * that list. HasValidationErrors raises PropertyChanged on every assignment, even when the value
 * is unchanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using Hyland.Unity;

namespace OnBaseAPI
{
	/// <summary>
	/// The editable keywords of a document, one field each
	/// </summary>
	public class KeywordBox : INotifyPropertyChanged
	{
		#region Members
		private EditableKeywordGenerator editableGenerator;
		private KeywordValueTableGenerator valueTableGenerator;
		private List<KeywordRecord> keywordRecords;
		private bool hasValidationErrors;
		#endregion

		#region Properties
		public event PropertyChangedEventHandler PropertyChanged;

		public bool HasValidationErrors
		{
			get
			{
				return hasValidationErrors;
			}
			private set
			{
				hasValidationErrors = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("HasValidationErrors"));
			}
		}
		#endregion

		#region Constructor
		public KeywordBox(EditableKeywordGenerator editableGenerator, KeywordValueTableGenerator valueTableGenerator)
		{
			this.editableGenerator = editableGenerator;
			this.valueTableGenerator = valueTableGenerator;
		}
		#endregion

		#region member methods
		public StackPanel ViewFromKeywordList(List<KeywordRecord> records)
		{
			keywordRecords = records;
			var panel = new StackPanel();
			foreach (KeywordRecord record in records)
				panel.Children.Add(editableGenerator.Generate(record, valueTableGenerator.GetValueTable(record.KeywordType)));
			// Sets the initial error state, because rows only revalidate when their text changes.
			Validate();
			return panel;
		}

		public void Validate()
		{
			HasValidationErrors = !keywordRecords.TrueForAll(EditableKeywordGenerator.IsValid);
		}

		public List<KeywordRecord> GetKeywordRecords(DocumentType documentType, bool includeEmpty, bool includeInvalid)
		{
			// With both flags false, for example, an empty record and a Numeric record holding
			// "12a" are both left out. A record whose keyword type is outside documentType is
			// always left out.
			return keywordRecords.FindAll(k => documentType.KeywordTypes.Contains(k.KeywordType)
				&& (includeEmpty || !string.IsNullOrEmpty(k.Value))
				&& (includeInvalid || EditableKeywordGenerator.IsValid(k)));
		}
		#endregion
	}
}

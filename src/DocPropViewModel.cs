/*
 * Builds the data for a document properties dialog: a list of name/value rows describing the
 * document, and an editable keyword panel produced by a KeywordBox. Validation changes raised by
 * the KeywordBox are copied into HasValidationErrors, which re-evaluates whether ReIndexCommand
 * can run. Reindexing sends the edited keyword records to the server, reloads the document by ID,
 * rebuilds the keyword panel and requests a message box reporting the outcome. Model.Doc must be
 * set before construction because the constructor reads it at once.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Hyland.Unity;

namespace OnBaseAPI
{
	/// <summary>
	/// Document propertiers response viewmodel class
	/// </summary>
	public class DocPropViewModel : ViewModelBase
	{
		#region Members


        /// <summary>
        /// The same instance builds the keyword editor view and later reads the edited values back
        /// for reindexing.
        /// </summary>
        private KeywordBox Keywords;
        public ContentControl KeywordsView { get; set; }
        private OnBaseApi onBase;
        public DocPropModel Model {get;set;}
        public List<Tuple<string, string>> Properties { get; set; }
        /// <summary>
        /// keyGen and Keywords hold references to each other, which the constructor wires up in
        /// order.
        /// </summary>
        private EditableKeywordGenerator keyGen;
        #endregion

        #region Properties
        private bool hasValidationErrors;
        /// <summary>
        /// The setter also raises ReIndexCommand's CanExecuteChanged, so the command's enabled
        /// state follows keyword validation.
        /// </summary>
        public bool HasValidationErrors
        {
            get
            {
                return hasValidationErrors;
            }
            set
            {
                hasValidationErrors = value;
                RaisePropertyChangedEvent("HasValidationErrors");
                ReIndexCommand.RaiseCanExecuteChanged();
            }
        }
        #region ReIndex

        private DelegateCommand reIndexCommand;
        /// <summary>
        /// Created on first access and kept, so the same command instance is returned to every
        /// caller.
        /// </summary>
        public DelegateCommand ReIndexCommand
        {
            get
            {
                if (reIndexCommand == null)
                    reIndexCommand = new DelegateCommand(ReIndex, ReIndexCanExecute);
                return reIndexCommand;
            }
        }
        private bool ReIndexCanExecute(object param)
        {
            // Both conditions must hold: the keyword editor reports no validation errors, and the
            // user may reindex this document type.
            return !HasValidationErrors &&  Model.Doc.DocumentType.UserPermissions.canReindex;
        }
        private void ReIndex(object param)
        {
            // Collects the keyword values currently entered in the editor as records for the
            // document's type.
            var keys = this.Keywords.GetKeywordRecords(Model.Doc.DocumentType, false, false);
            bool success = onBase.Reindex(Model.Doc, keys);
            if (success)
            {
                // On success the document is fetched again by ID, so the panel shows the keywords
                // as stored on the server rather than as typed.
                Document doc = onBase.QueryDocumentByID(Model.Doc.ID,null);

                // Update document with new keywords
                Model.Doc.KeywordRecords = doc.KeywordRecordsFull;
                // The panel content is replaced so the view is rebuilt from the reloaded records.
                KeywordsView.Content = Keywords.ViewFromKeywordList(Model.Doc.KeywordRecords);

                var args = new MessageBoxRequestArgs
                {
                    Message = OnBaseAPI.Properties.Resources.ReindexedSuccessful,
                    Caption = OnBaseAPI.Properties.Resources.DocPropDlg,
                    Buttons = MessageBoxButton.OK,
                    Image = MessageBoxImage.Information,
                    Result = MessageBoxResult.None
                };
                RequestMessageBox(args);
            }
            else
            {
                // On failure nothing is reloaded, so the panel keeps the user's edits.
                var args = new MessageBoxRequestArgs
                {
                    Message = OnBaseAPI.Properties.Resources.ReindexedFail,
                    Caption = OnBaseAPI.Properties.Resources.DocPropDlg,
                    Buttons = MessageBoxButton.OK,
                    Image = MessageBoxImage.Hand,
                    Result = MessageBoxResult.None
                };
                RequestMessageBox(args);
            }

        }
        #endregion

        #endregion
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DocPropViewModel(OnBaseApi _onBase, DocPropModel model)
		{
			onBase = _onBase;
            Model = model;
            keyGen = new EditableKeywordGenerator();
            // The value-table generator is given the same API connection used for reindexing.
            this.Keywords = new KeywordBox(keyGen, new KeywordValueTableGenerator(onBase));
            // This back-reference can only be set after the KeywordBox exists, since each object
            // needs the other.
            keyGen.Keywords = this.Keywords;
            KeywordsView = new ContentControl();
            // Subscribed so that validation changes inside the editor reach HasValidationErrors
            // and the command.
            Keywords.PropertyChanged += KeywordBoxPropertyChanged;
            KeywordsView.Content = Keywords.ViewFromKeywordList(Model.Doc.KeywordRecordsFull);
            Properties = new List<Tuple<string, string>>();

            Properties.Add(new Tuple<string, string>(OnBaseAPI.Properties.Resources.Name, Model.Doc.Name));
            Properties.Add(new Tuple<string, string>(OnBaseAPI.Properties.Resources.ID, Model.Doc.ID.ToString()));
            // Revision rows appear only for revisable document types, and rows are shown in the
            // order they are added.
            if (Model.Doc.DocumentType.Revisable)
            {
                // The revision is displayed as OpenedRevisionID + 1, so an opened revision ID of 0
                // is shown as "1".
                Properties.Add(new Tuple<string, string>(OnBaseAPI.Properties.Resources.Revision, (Model.OpenedRevisionID+1).ToString()));
            }
            Properties.Add(new Tuple<string, string>(OnBaseAPI.Properties.Resources.Stored, Model.Doc.DateStored.ToShortDateString()));
            Properties.Add(new Tuple<string, string>(OnBaseAPI.Properties.Resources.Type, Model.Doc.DocumentType.Name));
            if (Model.Doc.DocumentType.Revisable)
            {
                // The count is MaxRevisionID + 1, so a maximum revision ID of 2 is shown as 3
                // revisions.
                Properties.Add(new Tuple<string, string>(OnBaseAPI.Properties.Resources.NumOfRevisions, (Model.Doc.MaxRevisionID + 1).ToString()));
                Properties.Add(new Tuple<string, string>(OnBaseAPI.Properties.Resources.NumOfVersions, Model.Doc.Versions.Count.ToString()));
            }
        }
        #endregion
        #region member methods
        void KeywordBoxPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only this property name is copied across; other change notifications from the box
            // are ignored.
            if (e.PropertyName == "HasValidationErrors")
            {
                this.HasValidationErrors = this.Keywords.HasValidationErrors;
            }
        }
        #endregion
    }
}

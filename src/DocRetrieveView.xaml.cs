/*
 * Keeps the date list box selection a contiguous range of dates and passes that range, widened to
 * whole months, to the DocRetrieveViewModel. When the data context becomes that view model, the
 * view gives it a ClearDatesList callback so the view model can clear the list selection.
 * Double-clicking the date list clears the selection and resets the dates, while double-clicking a
 * document opens a modal properties window. Each handler does nothing when the DataContext is not
 * a DocRetrieveViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace OnBaseAPI
{
    /// <summary>
    /// Interaction logic for DocRetrieveView.xaml
    /// </summary>
    public partial class DocRetrieveView : ViewBase
    {

        #region members
        #endregion
        #region properties
        public static string ViewId { get { return "DocRetriveView"; } }
        public override string UniqViewId { get { return ViewId; } }

        #endregion
        #region contstructor
        public DocRetrieveView()
        {
            InitializeComponent();
            // Wired in the constructor so the callback is installed whenever a view model is
            // assigned later.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(DocRetrieveView_DataContextChanged);
        }
        #endregion
        #region member methods

        void DocRetrieveView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var vm = this.DataContext as DocRetrieveViewModel;
            if (vm == null)
                return;

            // An existing callback is kept; one is assigned only when none is set yet.
            if (vm.ClearDatesList == null)
            {
                vm.ClearDatesList = () => SilentClearSelection();
            }

        }

        private void DateListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var vm = this.DataContext as DocRetrieveViewModel;
            if (vm == null)
                return;

            // The selection is cleared first, then the view model is asked to set dates with no
            // range.
            SilentClearSelection();
            vm.SetDatesFromDatesList();
        }

        /// <summary>
        /// Used by the double-click handler and as the view model's ClearDatesList callback.
        /// </summary>
        private void SilentClearSelection()
        {
            this.DateListBox.SelectedItems.Clear();
        }

        private void DateListBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var vm = this.DataContext as DocRetrieveViewModel;
            if (vm == null)
                return;

            // Maps the clicked element to its ListBoxItem, and clicks outside any item give null
            // and are left to the list box.
            var item = ItemsControl.ContainerFromElement(this.DateListBox,
                e.OriginalSource as DependencyObject) as ListBoxItem;

            if (item != null)
            {
                //We want selection to be contiguous, get list of current selected, find forward and backward limits
                //of date selection and proceed
                var currentSelectionList = new List<DateTime>();
                foreach (DateTime dt in DateListBox.SelectedItems)
                    currentSelectionList.Add(dt);

                // An empty selection yields MaxValue and MinValue, so a clicked date matches
                // neither end and is added.
                DateTime minCurrentSelection = currentSelectionList.Count > 0 ? currentSelectionList.Min() : DateTime.MaxValue;
                DateTime maxCurrentSelection = currentSelectionList.Count > 0 ? currentSelectionList.Max() : DateTime.MinValue;
                int index = this.DateListBox.ItemContainerGenerator.IndexFromContainer(item);
                var selected = (DateTime)this.DateListBox.Items[index];
                //Selected must be start or end of the current selection otherwise it becomes end date selection 
                if (selected == minCurrentSelection || selected == maxCurrentSelection)
                {
                    currentSelectionList.Remove(selected);
                }
                else
                {
                    // Clicking an end of the range removes it, and any other date is added. With
                    // Jan–Mar selected, clicking Mar gives Jan–Feb, clicking May gives Jan–May,
                    // and clicking Feb adds a duplicate that leaves Jan–Mar.
                    currentSelectionList.Add(selected);
                }
                // If the list is now empty, min becomes MaxValue and max becomes MinValue, so no
                // date falls between them and nothing is reselected.
                minCurrentSelection = currentSelectionList.Count > 0 ? currentSelectionList.Min() : DateTime.MaxValue;
                maxCurrentSelection = currentSelectionList.Count > 0 ? currentSelectionList.Max() : DateTime.MinValue;
                //from minCurrectSelection to maxCurrentSelection all should be selected
                this.DateListBox.SelectedItems.Clear();
                // Selecting every source date between min and max keeps the selection contiguous
                // even when the click skipped dates.
                foreach (DateTime dt in this.DateListBox.ItemsSource)
                {
                    if (dt >= minCurrentSelection && dt <= maxCurrentSelection)
                        this.DateListBox.SelectedItems.Add(dt);
                }
                if (currentSelectionList.Count >= 1)
                {
                    // The range runs from the first day of the earliest month to the last
                    // millisecond of the latest month.
                    vm.SetDatesFromDatesList(minCurrentSelection.FirstDayOfMonth(), maxCurrentSelection.LastDayOfMonthLastMs());
                }
                else
                {
                    vm.SetDatesFromDatesList();
                }

                // Single clicks are marked handled so the list box does not apply its own
                // selection, while double clicks pass through so MouseDoubleClick still fires.
                if (e.ClickCount == 1)
                    e.Handled = true;
            }
        }

        private void DocumentListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var vm = this.DataContext as DocRetrieveViewModel;
            if (vm == null || vm.SelectedDocument == null)
                return;

            // The dialog is owned by this view's window and sized to its content, with its view
            // model built by CreateDocPropViewModel.
            var window = new Window
            {
                Title = Properties.Resources.DocPropDlg,
                Content = new DocPropView { DataContext = vm.CreateDocPropViewModel() },
                Owner = Window.GetWindow(this),
                SizeToContent = SizeToContent.WidthAndHeight
            };
            // ShowDialog blocks until the properties window is closed.
            window.ShowDialog();
        }
        #endregion
    }
}

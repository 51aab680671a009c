/*
 * A ListView that sorts its items when a column header is clicked. One handler on the list catches
 * header clicks and sorts the default collection view of ItemsSource by the clicked
 * SortableGridViewColumn's SortPropertyName. Clicking the same header again flips the direction,
 * while a new header starts ascending. The clicked column gets the ascending or descending header
 * template and the previously sorted column has its template reset. The last header and direction
 * live in two fields between clicks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Windows.Data;

namespace PMComponents
{
    public class SortableListView : ListView
    {
        /// <summary>
        /// DataTemplate used when displaying the header of the sorted column in ascending order.
        /// </summary>
        public DataTemplate HeaderSortedAscendingTemplate
        {
            get { return (DataTemplate)GetValue(HeaderSortedAscendingTemplateProperty); }
            set { SetValue(HeaderSortedAscendingTemplateProperty, value); }
        }

        public static readonly DependencyProperty HeaderSortedAscendingTemplateProperty =
            DependencyProperty.Register("HeaderSortedAscendingTemplate", typeof(DataTemplate), typeof(SortableListView));

        /// <summary>
        /// DataTemplate used when displaying the header of the sorted column in descending order.
        /// </summary>
        public DataTemplate HeaderSortedDescendingTemplate
        {
            get { return (DataTemplate)GetValue(HeaderSortedDescendingTemplateProperty); }
            set { SetValue(HeaderSortedDescendingTemplateProperty, value); }
        }

        public static readonly DependencyProperty HeaderSortedDescendingTemplateProperty =
            DependencyProperty.Register("HeaderSortedDescendingTemplate", typeof(DataTemplate), typeof(SortableListView));

        /// <summary>
        /// Both fields stay unchanged until the first click on a sortable header and are updated
        /// only after a sort was applied.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClicked = null;
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;

        /// <summary>
        /// Overrides Control.OnInitialized().
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInitialized(EventArgs e)
        {
            // Column headers are buttons, so their bubbling Click reaches this handler on the list
            // without wiring each header separately.
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(GridViewColumnHeaderClickedHandler));
            base.OnInitialized(e);
        }

        /// <summary>
        /// Responsible for performing sorting logic by reacting to all headers mouse click.
        /// </summary>        
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            // The Padding header fills the space to the right of the last column and must not
            // trigger a sort.
            if (headerClicked != null && headerClicked.Role != GridViewColumnHeaderRole.Padding)
            {
                //Get sort direction
                ListSortDirection direction;
                // Example: clicking Channel sorts ascending, clicking Channel again sorts
                // descending, then clicking ID sorts ascending whatever the last direction was.
                if (headerClicked != _lastHeaderClicked)
                {
                    direction = ListSortDirection.Ascending;
                }
                else
                {
                    if (_lastDirection == ListSortDirection.Ascending)
                    {
                        direction = ListSortDirection.Descending;
                    }
                    else
                    {
                        direction = ListSortDirection.Ascending;
                    }
                }
                
                //Get sort property
                //http://stackoverflow.com/questions/269712/how-does-one-listview-sort-only-some-columns-but-not-others
                var sortableColumn = headerClicked.Column as SortableGridViewColumn;
                // Plain GridViewColumns are not sortable. Clicking one does nothing, and the
                // remembered header and direction keep their values.
                if (sortableColumn != null)
                {
                    //Sort using value of sort propert in SortableGridViewColumn class
                    Sort(sortableColumn.SortPropertyName, direction);

                    //Update header template
                    if (direction == ListSortDirection.Ascending)
                    {
                        headerClicked.Column.HeaderTemplate =
                        HeaderSortedAscendingTemplate;
                    }
                    else
                    {
                        headerClicked.Column.HeaderTemplate =
                        HeaderSortedDescendingTemplate;
                    }

                    //Restore template for old sorted header
                    if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked)
                    {
                        // Setting null puts the old column back to its default header look and
                        // drops any template it had before it was sorted.
                        _lastHeaderClicked.Column.HeaderTemplate = null;
                    }

                    _lastHeaderClicked = headerClicked;
                    _lastDirection = direction;
                }
            }
        }

        /// <summary>
        /// Performs actual sort on the view of the underlying data.
        /// </summary>
        private void Sort(string sortBy, ListSortDirection direction)
        {
            // The default view is shared by everything bound to the same source collection, so the
            // sort shows wherever that view is used.
            ICollectionView dataView = CollectionViewSource.GetDefaultView(this.ItemsSource);
            if (dataView != null)
            {
                // An empty SortPropertyName leaves the current order as it was, although the
                // caller still swaps the header template. Clearing first keeps a single sort key.
                if (!( String.IsNullOrEmpty(sortBy) ))
                {
                    dataView.SortDescriptions.Clear();
                    SortDescription sortDescription = new SortDescription(sortBy, direction);
                    dataView.SortDescriptions.Add(sortDescription);
                    dataView.Refresh();
                }
            }
        }
    }
}

/*
 * A user control that shows the circuit test report, using a new TestReportViewModel as its data
 * context. The constructor sets the view model before InitializeComponent and then listens to
 * Thumb drag deltas, which is how header gripper drags reach the width logic. The drag handler
 * reads the dragged column's header Text by reflection, matches it by substring, and clamps the
 * width to that column's min and max constants. The button handler empties the shared report
 * collection.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Reflection;

namespace PMComponents
{
    public partial class TestReportListView : UserControl
    {

        // Column Width Constants
        private const int IDColumnMinWidth = 30;
        /// <summary>
        /// Each pair is the min and max width, in WPF device-independent units, for the column
        /// whose header text contains the matching word.
        /// </summary>
        private const int IDColumnMaxWidth = 90;
        private const int ChannelColumnMinWidth = 30;
        private const int ChannelColumnMaxWidth = 90;
        private const int CircuitColumnMinWidth = 200;
        private const int CircuitColumnMaxWidth = 600;
        private const int ImpedanceColumnMinWidth = 150;
        private const int ImpedanceColumnMaxWidth = 300;


        public TestReportListView()
        {
            // Create a new view model
            TestReportViewModel viewModel = new TestReportViewModel();

            // Set the data context of the view to the view model
            DataContext = viewModel;
            InitializeComponent();
            // The true argument lets this handler run even for drags that the header has already
            // marked as handled.
            AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(Thumb_DragDelta), true);

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The collection is static, so this clears the report for every view bound to it, not
            // only this control.
            TestReportViewModel.CircuitTestReport.Clear();
        }

        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            Thumb originalThumb = e.OriginalSource as Thumb;
            if (originalThumb == null) return;

            // Only a thumb inside a column header's template has a GridViewColumnHeader as its
            // templated parent. Drags of any other thumb stop here.
            GridViewColumnHeader header = originalThumb.TemplatedParent as GridViewColumnHeader;
            string headerString = string.Empty; ;
            if (header == null) return;

            //Get the string value of the column using reflection
            foreach(PropertyInfo property in header.Column.Header.GetType().GetProperties())
            {
                if(property.Name == "Text")
                {
                    // Only a header object with a public Text property yields a name. Otherwise
                    // headerString stays empty, no branch matches and the width is not limited.
                    headerString = property.GetValue(header.Column.Header, null).ToString();
                    break;
                }
            }

            //First, find identifier of which column is being modified,
            //then restrict column widths via constants related to that column
            if (headerString.Contains("ID"))
            {

                // The rendered ActualWidth is checked and Width is set. For example, dragging ID
                // to 25 snaps it back to 30, and dragging it to 95 snaps it to 90.
                if (header.Column.ActualWidth < IDColumnMinWidth)
                {
                    header.Column.Width = IDColumnMinWidth;
                    return;
                }
                else if (header.Column.ActualWidth > IDColumnMaxWidth)
                {
                    header.Column.Width = IDColumnMaxWidth;
                    return;
                }
            }
            else if (headerString.Contains("Channel"))
            {
                
                if (header.Column.ActualWidth < ChannelColumnMinWidth)
                {
                    header.Column.Width = ChannelColumnMinWidth;
                    return;
                }
                else if (header.Column.ActualWidth > ChannelColumnMaxWidth)
                {
                    header.Column.Width = ChannelColumnMaxWidth;
                    return;
                }
            }
            else if (headerString.Contains("Circuit"))
            {
                // Unlike the ID and Channel branches, these last two test the bounds in sequence
                // rather than as else-if.
                if (header.Column.ActualWidth < CircuitColumnMinWidth)
                {
                    header.Column.Width = CircuitColumnMinWidth;
                }
                    
                if (header.Column.ActualWidth > CircuitColumnMaxWidth)
                {
                    header.Column.Width = CircuitColumnMaxWidth;
                    return;
                }
            }
            else if (headerString.Contains("Impedance Measured"))
            {
                if (header.Column.ActualWidth < ImpedanceColumnMinWidth)
                {
                    header.Column.Width = ImpedanceColumnMinWidth;
                }

                if (header.Column.ActualWidth > ImpedanceColumnMaxWidth)
                {
                    header.Column.Width = ImpedanceColumnMaxWidth;
                    return;
                }
            }
        }
    }
}

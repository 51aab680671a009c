using System.Windows.Controls;

namespace Venue.Views
{
    /// <summary>
    /// The venue (PMVenueViewModel's view): its items at their locations on the ZoomDragCanvas the
    /// surface finds when the view loads.
    /// </summary>
    public partial class PMVenueView : UserControl
    {
        public PMVenueView()
        {
            InitializeComponent();
        }
    }
}

using System.ComponentModel;
using System.Windows.Media;

namespace Components
{
    /// <summary>
    /// A level meter over the subranged value: its fill, scale ticks and labels.
    /// </summary>
    public class QMeterViewModel : QSubrangedViewModel
    {
        private Brush _fillBrush;

        public QMeterViewModel(QMeterModel model) : base(model)
        {
        }

        [Browsable(false)]
        public Brush FillBrush
        {
            get { return _fillBrush; }
            set { _fillBrush = value; OnPropertyChanged("FillBrush"); }
        }

        public double Rotation { get; set; }

        public TickPlacementEnhanced TickPlacement { get; set; }

        public double PeakLineThickness { get; set; }

        public double LabelWidth { get; set; }

        public double TickLength { get; set; }

        public double TickThickness { get; set; }

        public double LabelFontSize { get; set; }

        /// <summary>Whether the tick labels carry the unit.</summary>
        public bool ApplyTickLabelUnits { get; set; }
    }
}

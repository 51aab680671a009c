using System.Windows.Media;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;

namespace Measurement
{
    /// <summary>
    /// Measurement Channel information i.e. color ,name, dbOffset , inversion and the line Thickness.
    /// </summary>
    public class MeasurementInfo : PropertyChangedBase,IMeasurementInfo
    {
        # region private members
            private string _name;
            private Color _color;
            private int _lineThickness;
            private float _dbOffset;
            private bool? _isInverted;
        #endregion

        #region Misc members

        /// <summary>
        /// Name of the group (e.g. name of spec group(RTA1/2/ SIA).Or name of functional 
        /// group).
        /// </summary>
        public string GroupName { get; set; }


        /// <summary>
        /// Name of the Measurement.
        /// </summary>
        public virtual string Name
        {
            get { return _name; }
            set
            {
                // Blank names and unchanged values are ignored, so no change notice is raised for
                // them.
                if (_name != value && !string.IsNullOrWhiteSpace(value))
                {
                    _name = value;
                    NotifyOfPropertyChange(() => Name);
                }
            }
        }


        public LastOperation LastOperationDone { get; set; }

        #endregion
 
        #region Graph Line Color

        /// <summary>
        /// Color of the graph for this measurement channel.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                if (_color != value)
                {
                    _color = value;
                    NotifyOfPropertyChange(() => Color);
                }
            }
        }

        /// <summary>
        /// Returns a Drawing Color implementation based on current color on a specific trace
        /// </summary>    
        public System.Drawing.Color DrawableColor
        {
            get { return General.ToDrawingColor(Color); }
        }
        #endregion

        #region Channel ThicknessLine
        /// <summary>
        /// Line Thickness of the plotted data
        /// </summary>
        public int GraphLineThickness
        {
            get { return _lineThickness; }
            set
            {
                if (_lineThickness != value)
                {
                    _lineThickness = value;
                    NotifyOfPropertyChange(() => GraphLineThickness);
                }
            }
        }
        #endregion

        #region Channel Offset
        /// <summary>
        /// Offset of the magnitude in dB.
        /// </summary>
        public float Offset
        {
            get { return _dbOffset; }
            set
            {
                if (_dbOffset != value)
                {
                    _dbOffset = value;
                    // Records the offset as the last change so consumers can tell which property
                    // was edited.
                    LastOperationDone = LastOperation.setOffsetDb;
                    NotifyOfPropertyChange(() => Offset);
                }
            }
        }
        #endregion

        #region Inverted Property

        /// <summary>
        /// Inverted measurement item e.g. RTA1 or RTA2 or delay...
        /// </summary>
        public bool? IsInverted
        {
            get { return _isInverted; }
            set
            {
                // Null is a valid third state; the last operation is recorded only on a real
                // change.
                if (_isInverted != value)
                {
                    _isInverted= value;
                    LastOperationDone = LastOperation.SetInvertedValue;
                    NotifyOfPropertyChange(() => IsInverted);
                }
            }
        }

        #endregion

        /// <summary>
        /// GroupName is not copied, so the clone has none. Setting Name through the setter means a
        /// blank name stays null.
        /// </summary>
        public IMeasurementInfo Clone()
        {
            return new MeasurementInfo
                       {
                           Color = this.Color,
                           GraphLineThickness = this.GraphLineThickness,
                           IsInverted = this.IsInverted,
                           Name = this.Name,
                           Offset = this.Offset,
                           LastOperationDone = this.LastOperationDone
                       };
        }
    }
}

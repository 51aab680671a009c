namespace Components
{
    using Views;
    using System.Windows.Media;
    using ViewModels;

    /// <summary>
    /// Bandpass range, allows for a (Display : Name)(i,j)
    /// For filtering operations while selecting frequencies
    /// of the Normalized model
    /// </summary>
    [EditorInVisibleProperties("Value")]
    public class RangedItem : DiscreteItem
    {
        /// <summary>
        /// Default Ctor
        /// </summary>
        public RangedItem()
            : base()
        {
            // The default range is [0,0] with a transparent colour, so IsValueInRange matches only
            // 0.
            this.Minimum = 0.0;
            this.Maximum = 0.0;
            this.Display = Colors.Transparent;
        }

        /// <summary>
        /// Creates a new range with the minimum and maximum
        /// values
        /// </summary>
        /// <param name="display"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public RangedItem(object display, double min, double max)
        {
            // min and max are not checked; if min > max, IsValueInRange is always false.
            this.Display = display;
            this.Minimum = min;
            this.Maximum = max;
        }

        /// <summary>
        /// Gets or sets the minimum translated value for this
        /// model state variable displayed from this view
        /// </summary>
        [GridViewColumnInfo(Width = 100, ColumnTemplate = "MinimumTemplate", Position = 0)]
        public double Minimum { get; set; }

        /// <summary>
        /// Gets or sets the maximum translated value for this
        /// model state variable displayed from this view
        /// </summary>
        [GridViewColumnInfo(Width = 100, ColumnTemplate = "MaximumTemplate", Position = 1)]
        public double Maximum { get; set; }

        /// <summary>
        /// Gets or sets the display color
        /// that signifies the bandpass as well or not as
        /// the string representation
        /// </summary>
        [GridViewColumnInfo(Width = 100, ColumnTemplate = "ColorTemplate", Position = 2)]
        public override object Display { get; set; }
        
        /// <summary>
        /// Determines if a given bandpass value fits inside the minimum
        /// and maximum values
        /// </summary>
        /// <param name="value">The bandpass value to verify</param>
        /// <returns>True if the value is between the minimum and range inclusively, false otherwise</returns>
        public bool IsValueInRange(double value)
        {
            // Both ends are inclusive, so a value on the boundary between two adjacent ranges
            // matches both.
            return (value >= this.Minimum && value <= this.Maximum);
        }
    }
}

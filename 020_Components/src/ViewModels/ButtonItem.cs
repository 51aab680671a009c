namespace Components.ViewModels
{
    using Foundation;
    using Foundation.Interfaces;
    using System.Windows.Media;
    using Views;

    /// <summary>
    /// Gets the state variable value data
    /// </summary>
    [GridViewColumnInfo(PropertyName = "Display", Width = 100, ColumnTemplate = "ColorTemplate", Position = 3)]
    public class ButtonItem : DiscreteItem
    {
        /// <summary>
        /// Gets or sets the device Label associated with this StateVariable
        /// </summary>
        [GridViewColumnInfo(Width = 100, ColumnTemplate = "LabelTemplate", Position = 0)]
        public string Label { get; set; }

        /// <summary>
        /// Gets or sets the Caption associated with this StateVariable
        /// </summary>
        [GridViewColumnInfo(Width = 100, ColumnTemplate = "CaptionTemplate", Position = 1)]
        public string Caption { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonItem"/> class. 
        /// </summary>
        public ButtonItem() : base()
        {
            this.Caption = string.Empty;
            this.Label = string.Empty;
            // The default Display is a transparent color, which matches the ColorTemplate used by
            // the class-level column.
            this.Display = Colors.Transparent;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonItem"/> class. 
        /// </summary>
        /// <param name="display">The display</param>
        /// <param name="caption">The caption</param>
        /// <param name="label">The label</param>
        /// <param name="value">The value</param>
        public ButtonItem(object display, string caption, string label = "", double value = 0)
        {
            // This constructor does not call the base constructor explicitly, and it assigns
            // Value, which the parameterless one leaves at its default.
            this.Display = display;
            this.Caption = caption;
            this.Label = label;
            // The Value comes from the caller, while Display, Caption and Label are kept
            // separately for their own columns.
            this.Value = value;
        }
    }
}

namespace Components
{
    using System.Windows;

    /// <summary>
    /// A tick
    /// </summary>
    public class TickData
    {
        /// <summary>
        /// A tick that represents a linear step or constant distance unit
        /// </summary>
        /// <param name="position"></param>
        /// <param name="label"></param>
        /// <param name="tickLength"></param>
        /// <param name="tickThickness"></param>
        /// <param name="labelWidth"></param>
        /// <param name="labelFontSize"></param>
        public TickData(Point position, string label, double tickLength, double tickThickness, double labelWidth, double labelFontSize)
        {
            // Position and Label are fixed once constructed; the size values stay settable.
            this.Position = position;
            this.Label = label;
            this.TickLength = tickLength;
            this.TickThickness = tickThickness;
            this.LabelWidth = labelWidth;
            this.LabelFontSize = labelFontSize;
        }

        /// <summary>
        /// Gets a location on the canvas, for example relative to a supplied screen rectangle
        /// </summary>
        public Point Position { get; private set; }

        /// <summary>
        /// A label to place next to the tick
        /// </summary>
        public string Label { get; private set; }

        /// <summary>
        /// Tick Length
        /// </summary>
        public double TickLength { get; set; }
        
        /// <summary>
        /// Tick Thickness
        /// </summary>
        public double TickThickness { get; set; }       

        /// <summary>
        /// Label Width
        /// </summary>
        public double LabelWidth { get; set; }
        
        /// <summary>
        /// Font size used for the tick's label.
        /// </summary>
        public double LabelFontSize { get; set; }
    }
}

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>The panel of value controls that goes with a graph (the graph names it by WidgetPanelName).</summary>
    public class TeltaNexWidgetPanel : TeltaNexPanel
    {
        /// <summary>Name of the graph whose curves this panel's controls edit.</summary>
        public string GraphName { get; set; }
    }
}

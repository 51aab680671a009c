namespace Controls.UI
{
    /// <summary>
    /// Marks a window in which a control panel is designed (not run).
    /// </summary>
    public interface IDesignerPanel
    {
    }
}

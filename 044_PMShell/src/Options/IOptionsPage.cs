namespace PMShell.Options
{
    /// <summary>
    /// A page of the options dialog; the dialog turns a page's controls on or off as a whole.
    /// </summary>
    public interface IOptionsPage
    {
        bool IsControlsEnabled { get; set; }
    }
}

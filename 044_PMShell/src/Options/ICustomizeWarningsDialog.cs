namespace PMShell.Options
{
    /// <summary>
    /// The customize-warnings dialog the event log page opens; the page reads the chosen flags from
    /// CustomizeWarningsDialogViewModel.UserOptions once the dialog closes.
    /// </summary>
    public interface ICustomizeWarningsDialog
    {
    }
}

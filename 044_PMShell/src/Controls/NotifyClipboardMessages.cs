namespace PMShell.Controls
{
    /// <summary>
    /// Published when the clipboard's content changes, so the copy/paste tools are asked again.
    /// </summary>
    public class NotifyClipboardMessages
    {
    }
}

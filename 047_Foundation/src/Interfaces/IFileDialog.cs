namespace Foundation.Interfaces
{
    /// <summary>Asks the user for a file; the chosen path, or null when cancelled.</summary>
    public interface IFileDialog
    {
        string ShowDialog(FileDialogType type);
    }
}

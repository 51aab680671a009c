namespace Foundation.Interfaces
{
    /// <summary>What a file dialog asks for.</summary>
    public enum FileDialogType
    {
        ReadFile
    }
}

namespace Foundation.Interfaces
{
    /// <summary>
    /// The names and form ids of the master control panels (044 binds it to the master control
    /// panel manager; the custom panels' counterpart is ICustomPanelNamesAndIDs).
    /// </summary>
    public interface IMasterPanelNamesAndIDs
    {
    }
}

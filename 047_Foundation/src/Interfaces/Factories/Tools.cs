namespace Foundation.Interfaces.Factories
{
    /// <summary>
    /// The tool windows the form factory makes.
    /// </summary>
    public enum Tools
    {
        FirmwareUpdateTool,
        FirmwareUpdate = FirmwareUpdateTool
    }
}

namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the explorer entry of a device's function state variable, kept when the device's
    /// other entries are rebuilt.
    /// </summary>
    public interface IFunctionStateVariableExplorerItem
    {
    }
}

namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a device that only holds a place (a blank panel); its explorer entry is not selectable.
    /// </summary>
    public interface IBlankDevice
    {
    }
}

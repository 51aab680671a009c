namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the view model of a rack.
    /// </summary>
    public interface IPMRackViewModel
    {
    }
}

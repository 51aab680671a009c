namespace Components.ViewModels
{
    /// <summary>
    /// A button that opens or closes a partition between combinable rooms.
    /// </summary>
    public interface IQPartitionButtonViewModel
    {
    }
}

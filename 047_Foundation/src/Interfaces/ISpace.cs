namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a service that spaces the selected items evenly.
    /// </summary>
    public interface ISpace
    {
    }
}

namespace Foundation.Interfaces.Application
{
    /// <summary>
    /// Marks an item that has a rack size.
    /// </summary>
    public interface IHaveRackSize
    {
    }
}

namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks an item that acts on a double click.
    /// </summary>
    public interface IDoubleClickAction
    {
    }
}

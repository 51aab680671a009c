namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a view model with edit commands.
    /// </summary>
    public interface IEdit
    {
    }
}

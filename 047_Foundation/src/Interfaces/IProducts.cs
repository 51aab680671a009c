namespace Foundation.Interfaces
{
    /// <summary>
    /// The product toolbox.
    /// </summary>
    public interface IProducts
    {
    }
}

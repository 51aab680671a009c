namespace Foundation.Interfaces
{
    /// <summary>
    /// The application's browser bar.
    /// </summary>
    public interface IBrowser
    {
    }
}

namespace Foundation.Interfaces
{
    /// <summary>
    /// Makes the functions that act on state variables (handed to the master venue recalls).
    /// </summary>
    public interface ISVFunctionFactory
    {
    }
}

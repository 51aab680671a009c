namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks a state variable the device reports on its own (pro-actively) when it changes.
    /// </summary>
    public interface IHProActiveSV
    {
    }
}

namespace Foundation.Events
{
    /// <summary>
    /// Published when the open venue is cleared.
    /// </summary>
    public class FileClearEvent
    {
    }
}

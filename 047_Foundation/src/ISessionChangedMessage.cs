namespace Foundation
{
    /// <summary>
    /// Published when the user session (the logged-in user) changes.
    /// </summary>
    public interface ISessionChangedMessage
    {
    }
}

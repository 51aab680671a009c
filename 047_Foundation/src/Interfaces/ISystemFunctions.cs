namespace Foundation.Interfaces
{
    /// <summary>
    /// System services the host application offers its parts (user authentication).
    /// AuthenticateAndChangeUser joins when AuthenticationMode/AuthenticationResult exist.
    /// </summary>
    public interface ISystemFunctions
    {
    }
}

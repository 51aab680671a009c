namespace Foundation.Interfaces
{
    /// <summary>
    /// System services the host application offers its parts: asking the user to log in (as the
    /// mode requires) and switching the session to that user.
    /// </summary>
    public interface ISystemFunctions
    {
        AuthenticationResult AuthenticateAndChangeUser(AuthenticationMode mode);
    }
}

namespace Foundation.Interfaces
{
    /// <summary>
    /// Which login an access-controlled action asks for.
    /// </summary>
    public enum AuthenticationMode
    {
        RequireAdmin
    }
}

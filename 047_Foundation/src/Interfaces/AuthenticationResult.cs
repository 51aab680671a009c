namespace Foundation.Interfaces
{
    /// <summary>
    /// The outcome of a login request: system access approved, or not.
    /// </summary>
    public enum AuthenticationResult
    {
        SystemAccessApproved,
        SystemAccessDenied
    }
}

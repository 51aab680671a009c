namespace Foundation.Interfaces
{
    /// <summary>
    /// Marks the application's feedback channel to the user.
    /// </summary>
    public interface IApplicationFeedback
    {
    }
}

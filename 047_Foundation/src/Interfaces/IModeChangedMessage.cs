namespace Foundation.Interfaces
{
    /// <summary>
    /// Published when the application's mode tree changes; CallingMode is the mode (an enum value)
    /// whose change caused the message.
    /// </summary>
    public interface IModeChangedMessage
    {
        object CallingMode { get; }
    }
}

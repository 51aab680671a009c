namespace WiringUI
{
    /// <summary>
    /// The view model of a wire connector.
    /// </summary>
    public interface IConnectorViewModel
    {
    }
}

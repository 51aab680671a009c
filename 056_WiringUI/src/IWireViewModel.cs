namespace WiringUI
{
    /// <summary>
    /// The view model of one wire.
    /// </summary>
    public interface IWireViewModel
    {
    }
}

namespace WiringUI
{
    /// <summary>
    /// The view model of one straight segment of a wire.
    /// </summary>
    public interface IWireSegmentViewModel
    {
    }
}

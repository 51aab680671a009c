namespace Components.ViewModels
{
    /// <summary>
    /// A Q view model placed on a control surface; it wraps a Q view model whose Wrapper points
    /// back at it.
    /// </summary>
    public interface IQSurfaceControlViewModel
    {
        IQViewModel WrappedQViewModel { get; set; }
    }
}

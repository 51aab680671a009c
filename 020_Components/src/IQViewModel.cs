namespace Components
{
    /// <summary>
    /// A surface control view model that can be wrapped by another one; Wrapper points back at the
    /// view model that wraps it.
    /// </summary>
    public interface IQViewModel
    {
        IQViewModel Wrapper { get; set; }
    }
}

namespace Foundation.Interfaces
{
    /// <summary>
    /// Gives view models from the composition root; a view model no longer needed is released.
    /// </summary>
    public interface IGenericViewModelFactory
    {
        T CreateViewModel<T>();

        void ReleaseViewModel(object viewModel);
    }
}

namespace Foundation.Interfaces
{
    /// <summary>
    /// Shows, hides and runs as dialogs the windows of view models.
    /// </summary>
    public interface IWindowGovernor
    {
        void Show(object viewModel);

        void Hide(object viewModel);

        bool? ShowDialog(object viewModel, object context = null, object settings = null);
    }
}

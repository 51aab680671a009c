/*
 * Takes grid changes to apply and reports whether one is running, and its name.
 */
namespace WiringUI
{
    public interface IGridChangeApplier<T>
    {
        void ApplyChangeToGrid(IGridChange<T> change);
        bool IsBusy { get; }
        string CurrentTaskDisplayName { get; }
    }
}

namespace WiringUI
{
    // T is the type of the ViewModel of each observable cell

    public interface IObservableCellGridServices<T>
    {
        /// <summary>
        /// Bundles the services that operate on one grid of T cells, so they share the same
        /// collection.
        /// </summary>
        IObservableGridCollection<T> Collection { get; }
        IGridSubscriptionHelper<T> SubscriptionHelper { get; }
        ISelectionObserver SelectionObserver { get; }
        IGridChangeApplier<T> ChangeApplier { get; }
        ISelectionModifyingDragTracker SelectionDragTracker { get; }
        IVisibleRectangleTracker VisibleRectangleTracker { get; }
    }
}

/*
 * Declares contracts for an interactive cell grid: drag trackers that change the selection or a
 * percentage value, selection observers with whole-grid, per-row and per-column subscriptions,
 * state variable sorting and collection by input and output, visible-area tracking, and reset.
 * Only signatures are declared here, so all behavior comes from the implementing classes.
 */
namespace WiringUI
{
    public interface IReset
    {
        void Reset();
    }

    public interface IResizableCellGridServices<T> : IObservableCellGridServices<T>
    {
        INonUniformGridDimensionHelper DimensionHelper { get; }
    }

    public interface ISelectionModifyingDragTracker
    {
        void EndDrag(bool abortSelection);
        bool IsInDrag { get; }

        void StartDrag(Index2D startingIndex);

        void UpdateDragoverIndex(Index2D newIndex);
    }

    public interface ISelectionObserver
    {
        System.Collections.Generic.List<System.Collections.Generic.List<Index2D>> SortedSelectedIndeces { get; }

        int SelectCount { get; }

        /// <summary>
        /// Each Subscribe method is paired with an Unsubscribe method that takes the same row or
        /// column argument.
        /// </summary>
        void SubscribeToEntireGridSelectionChange(GroupSelectionChangedEventHandler handler);
        void SubscribeToSelectionChangeByColumn(int column, GroupSelectionChangedEventHandler handler);
        void SubscribeToSelectionChangeByRow(int row, GroupSelectionChangedEventHandler handler);
        void UnsubscribeToEntireGridSelectionChange(GroupSelectionChangedEventHandler handler);
        void UnsubscribeToSelectionChangeByColumn(int column, GroupSelectionChangedEventHandler handler);
        void UnsubscribeToSelectionChangeByRow(int row, GroupSelectionChangedEventHandler handler);
    }

    /// <summary>
    /// Inherits INamedInputOutputGrid both directly and through IStateVariableMatrixSorter, and C#
    /// merges the repeated base into one.
    /// </summary>
    public interface ISortedStateVariableCollector<T> : IStateVariableMatrixSorter, INamedInputOutputGrid
    {
        T CollectStateVariablesAt(int input, int output);
    }

    public interface IStateVariableMatrixSorter : INamedInputOutputGrid
    {
        void SortStateVariables();
    }

    public interface IValueModifyingDragTracker
    {
        double ModifiedPercent { get; set; }
        void EndDrag();
        /// <summary>
        /// The two flags let an implementer report a drag in progress separately from one that is
        /// modifying the value.
        /// </summary>
        bool IsInValueModifyingDrag { get; }
        bool IsInDrag { get; }
        void StartPotentialDrag(System.Windows.Point startingPosition, double startingPercentage);
        void UpdatePosition(System.Windows.Point newPosition);

        event System.EventHandler IsInValueModifyingDragHasChanged;
    }

    public enum WaysGridCollectionCanChange
    {
        /// <summary>
        /// Names the three kinds of change that a grid collection can report.
        /// </summary>
        ItemAdded,
        ItemDeleted,
        ChangedInternally
    }

    public interface IVisibleRectangleTracker
    {
        Index2D CenterCell { get; }
        System.Windows.Int32Rect CurrentVisibleRectangle { get; set; }
        bool IsCellInRectagle(Index2D cell);
    }

    internal enum LinkGroup
    {
        Gain,
        OnOff
    }

    public delegate void RowChangedHeightEventHandler(object sender, RowChangedHeightEventArgs args);
}

/*
 * Registers a pair of actions for the cells of a column, a row, one cell or the whole grid: one
 * action attaches handlers to a cell view model and the matching one detaches them.
 */
using System;

namespace WiringUI
{
    public interface IGridSubscriptionHelper<T>
    {
        void AutoSubscribeToAllCellsInColumn(int column, Action<T> subscriptionMethod, Action<T> unsubscriptionMethod);
        void AutoSubscribeToAllCellsInRow(int row, Action<T> subscriptionMethod, Action<T> unsubscriptionMethod);
        void AutoSubscribeToGivenCell(int row, int column, Action<T> subscriptionMethod, Action<T> unsubscriptionMethod);
        void AutoSubscribeToAllCells(Action<T> subscriptionMethod, Action<T> unsubscriptionMethod);
    }
}

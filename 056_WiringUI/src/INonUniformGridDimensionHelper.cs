/*
 * Supplies a height for each row and a width for each column of a grid whose sizes can differ,
 * with matching subscribe and unsubscribe calls for size changes of one row or column.
 */
namespace WiringUI
{
    public interface INonUniformGridDimensionHelper
    {
        double GetHeightOfRow(int row);
        double GetWidthOfColumn(int column);

        void SubscribeForColumnWidthChanges(int column, ColumnChangedWidthEventHandler handler);
        void SubscribeForRowHeightChanges(int row, RowChangedHeightEventHandler handler);

        void UnsubscribeForColumnWidthChanges(int column, ColumnChangedWidthEventHandler handler);
        void UnsubscribeForRowHeightChanges(int row, RowChangedHeightEventHandler handler);
    }
}

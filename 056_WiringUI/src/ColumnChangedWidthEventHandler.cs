/*
 * Handler signature used when subscribing to a single column's width changes.
 */
namespace WiringUI
{
    public delegate void ColumnChangedWidthEventHandler(object sender, ColumnChangedWidthEventArgs args);
}

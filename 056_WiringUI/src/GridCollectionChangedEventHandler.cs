/*
 * Generic handler signature for change notifications from a grid collection of T.
 */
namespace WiringUI
{
    public delegate void GridCollectionChangedEventHandler<T>(object sender, GridCollectionChangedEventArgs<T> args);
}

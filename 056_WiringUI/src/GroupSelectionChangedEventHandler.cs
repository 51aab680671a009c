/*
 * Handler signature for notifications that a group's selection state has changed.
 */
namespace WiringUI
{
    public delegate void GroupSelectionChangedEventHandler(object sender, GroupSelectionChangedEventArgs args);
}

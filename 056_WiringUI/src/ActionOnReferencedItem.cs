/*
 * Delegate for callbacks that receive an item by ref and may reassign it.
 */
namespace WiringUI
{
    public delegate void ActionOnReferencedItem<T>(ref T item);
}

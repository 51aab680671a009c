/*
 * A generic test that an item either passes or fails through Evaluate.
 */
namespace TELTANEX.VALRIBEX.Storage
{
    public interface IPredicate<T>
    {
        bool Evaluate(T item);
    }
}

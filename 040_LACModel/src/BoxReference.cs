/*
 * Four relative box positions, numbered implicitly from 0 to 3.
 */
namespace LACModel
{
    public enum BoxReference
    {
        NEXT,
        NEXT_OF_NEXT,
        AFTER,
        LAST,
    }
}

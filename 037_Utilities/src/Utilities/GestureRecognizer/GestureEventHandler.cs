/*
 * Gesture event handler that receives only the event arguments, no sender.
 */
namespace Utilities.GestureRecognizer
{
    public delegate void GestureEventHandler<in T>(T args);
}

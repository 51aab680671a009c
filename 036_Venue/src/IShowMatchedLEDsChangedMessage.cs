namespace Venue
{
    /// <summary>
    /// Published when the matched/unmatched LED display is switched, so device states redraw.
    /// </summary>
    public interface IShowMatchedLEDsChangedMessage
    {
    }
}

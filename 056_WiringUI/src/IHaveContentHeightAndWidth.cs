/*
 * Settable height and width of an object's content area.
 */
namespace WiringUI
{
    public interface IHaveContentHeightAndWidth
    {
        double ContentHeight { get; set; }
        double ContentWidth { get; set; }
    }
}

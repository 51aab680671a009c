using System.Windows.Media;

namespace Foundation.Interfaces
{
    /// <summary>
    /// A view model of a simple surface object (label, image, frame) and its model.
    /// </summary>
    public interface ISimpleObject
    {
        ISimpleObjectModel Model { get; }
    }

    /// <summary>
    /// The model behind a simple surface object: its background (an image or a colour).
    /// </summary>
    public interface ISimpleObjectModel
    {
        Brush Background { get; }
    }
}

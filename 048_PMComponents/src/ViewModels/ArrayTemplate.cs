using Foundation.Interfaces;
using System.Windows;

namespace PMComponents.ViewModels
{
  /// <summary>
  /// Only a name and a drop position are stored here. Any element settings have to be kept
  /// elsewhere, for example on a palette entry.
  /// </summary>
  public class ArrayTemplate : INameable, IMovable
  {
    /// <summary>
    /// Repeating items description
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Position of template in system design parent
    /// </summary>
    public Point Location { get; set; }
  }
}

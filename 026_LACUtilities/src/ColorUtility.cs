using System.Windows;
using System.Windows.Media;

namespace LACUtilities
{
  /// <summary>
  /// Colours by resource key from the running WPF application, and packed ARGB colours.
  /// </summary>
  public class ColorUtility
  {
    public static ColorUtility Instance { get; } = new ColorUtility();
    /// <summary>
    /// A Color or brush resource of that key; default(Color) when there is none.
    /// </summary>
    public Color GetColor(string key)
    {
      var resource = Application.Current?.TryFindResource(key);
      if (resource is Color)
        return (Color)resource;
      var brush = resource as SolidColorBrush;
      return brush != null ? brush.Color : default(Color);
    }
    /// <summary>
    /// Alpha in the top byte, as the project file stores it: 0xFFFF0000 is opaque red.
    /// </summary>
    public Color GetColor(int argb)
    {
      return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
    }
  }
}

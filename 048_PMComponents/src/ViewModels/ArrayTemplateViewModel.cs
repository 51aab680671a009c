using System;
using System.Collections.Generic;
using System.Windows;

namespace PMComponents.ViewModels
{
  /// <summary>
  /// Palette entry describing a line-array template. No property is initialised, so Categories and
  /// ImageUri stay null until a caller sets them. Callers must check for null before iterating or
  /// binding.
  /// </summary>
  public class ArrayTemplateViewModel
  {
    /// <summary>
    /// Name displayed when drag and drop the item
    /// </summary>
    public string Header { get; set; }
    /// <summary>
    /// String lookup key
    /// </summary>

    public string Key { get; set; }
    /// <summary>
    /// Image source for UI elements
    /// </summary>
    public Uri ImageUri { get; set; }

    /// <summary>
    /// Array Element name
    /// </summary>

    public string SubElementName { get; set; }

    /// <summary>
    /// Configuration of each repeating item
    /// </summary>
    public List<LineArrayItem> Categories { get; set; }
  }
}

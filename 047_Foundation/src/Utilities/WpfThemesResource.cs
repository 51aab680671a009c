using System;
using System.Linq;
using System.Windows;

namespace Utilities
{
    /// <summary>
    /// The application's theme dictionaries: the Kaxaml colour theme and the SVG icon templates.
    /// Each is the dictionary merged into the application's resources whose source names it; until
    /// one is merged the application's own resources are used, so lookups of missing keys give null.
    /// </summary>
    public static class WpfThemesResource
    {
        public static ResourceDictionary Kaxaml => Find("Kaxaml");

        public static ResourceDictionary SVGIconResources => Find("SVGIcon");

        private static ResourceDictionary Find(string name)
        {
            var resources = Application.Current?.Resources ?? new ResourceDictionary();
            return resources.MergedDictionaries.FirstOrDefault(d => d.Source != null
                       && d.Source.OriginalString.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                   ?? resources;
        }
    }
}

using System.Collections.Generic;

namespace PMComponents
{
    /// <summary>
    /// The amplifier model a rack builder slot takes when its product is chosen.
    /// </summary>
    public static class DefaultAmplifierModel
    {
        // The two rack products and the models the tree gives them: RackBuilder's first rack
        // (I-Tech HD Series, I-T12000) and VRack4ChannelTemplate (3500HD).
        private static readonly Dictionary<string, string> Defaults = new Dictionary<string, string>
        {
            { "I-Tech HD Series", "I-T12000" },
            { "I-Tech 4x3500HD", "3500HD" }
        };

        public static IEnumerable<string> Products => Defaults.Keys;

        public static IEnumerable<string> Models => Defaults.Values;

        /// <summary>
        /// The product's default model, or null for an unknown product (the Models step then
        /// waits for one to be chosen).
        /// </summary>
        public static string Find(string productName)
        {
            return productName != null && Defaults.TryGetValue(productName, out var model) ? model : null;
        }
    }
}

using System.Linq;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Rules about speaker arrays shared by the array models and their views.
    /// </summary>
    public static class SpeakerArrayHelpers
    {
        /// <summary>The products the line array calculator (LAC) has boxes for.</summary>
        private static readonly string[] LACProducts =
        {
            "VTX_V25_II", "VTX_V25_II_CS", "VTX_A12", "VTX_A12W", "VTX_G28", "VTX_S28", "VTX_V20",
            "VTX_S25", "VTX_A8", "VTX_B18", "VTX_A6", "VTX_B15", "VTX_B28"
        };

        /// <summary>Every speaker of the array is a product the line array calculator knows.</summary>
        public static bool AllLACCompatible(CircuitableGriddedNodeCollection array)
        {
            return array.AllNodes.All(n => LACProducts.Contains(n.ProductName));
        }

        /// <summary>
        /// The array repeats a template and its repeating options have the named option on (for
        /// example "AliaseArrayCircuiting": a change to one array is made to its aliases too).
        /// </summary>
        public static bool VerifyRepeatingArrayProperty(CircuitableGriddedNodeCollection array, string propertyName)
        {
            if (array == null || !array.IsRepeatingTemplate || array.RepeatingArrayOptions == null) return false;
            System.Reflection.PropertyInfo property = array.RepeatingArrayOptions.GetType().GetProperty(propertyName);
            return property != null && property.PropertyType == typeof(bool) && (bool)property.GetValue(array.RepeatingArrayOptions, null);
        }

        /// <summary>Gives the array its new rack template and tells its listeners.</summary>
        public static void AssignRackTemplate(ref IRackTemplate template, IRackTemplate newTemplate, CircuitableGriddedNodeCollection array)
        {
            template = newTemplate;
            array.NotifyOfPropertyChange("RackTemplate");
        }
    }
}

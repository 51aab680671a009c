/*
 * Holds a saved preset's name, the limiter threshold read from the amplifier state tables when it
 * was created, and an optional tuning-recipe snapshot, and round-trips them through a "PresetInfo"
 * XML element. The public constructors read the live threshold for the given node and channel,
 * choosing the Performance Manager table or the node-key table by application mode. ToXml writes
 * numbers in invariant culture and nests the snapshot element only when one exists. CreateFromXml
 * rebuilds an instance through the private constructor and FromXml, treating the limiter value and
 * snapshot as optional.
 */
using System;
using System.Xml.Linq;
using System.Globalization;

using Foundation;
using Foundation.Interfaces;
using Storage;
using _Storage=Storage;
using Venue;


namespace TELTANEX.VALRIBEX.Storage
{
    public class PresetInfo : ILinqXml
    {
           
        public string Text { get; private set; }
        public double MaxLimiterValue { get; private set;}

        /// <summary>
        /// Preset-embedded record of the tuning recipe applied when this preset
        /// was saved (see TuningRecipeSnapshot). Null for presets saved without one.
        /// </summary>
        public TuningRecipeSnapshot Snapshot { get; private set; }

            
         private PresetInfo() { }

         public PresetInfo(Node node, int channel, string presetName)
            : this(node, channel, presetName, null)
        {
        }

         public PresetInfo(Node node, int channel, string presetName, SpeakerTuningData recipe)
        {
            Text = presetName;

            StateVariable sv;

            // In either branch, when no threshold variable is found, MaxLimiterValue keeps its
            // default of 0.
            if (ApplicationState.IsPerformanceManager)
            {
                //Determine limiter max value

                sv = PMAmplifierSVTableBasic.GetMonitorParameter(node, channel, PMMonitorParameterType.LimiterThreshold);

                if (sv != null)
                {
                    MaxLimiterValue = sv.UnitValue;
                }
            }
            else
            {
                //Determine limiter max value

                sv = AmplifierSVTableBasic.GetMonitorParameter(node.Key, channel, MonitorParameterType.LimiterThreshold);

                if (sv != null)
                {
                    MaxLimiterValue = sv.UnitValue;
                }
            }

            //Capture the tuning recipe the preset was saved with.
            if (recipe != null)
            {
                Snapshot = TuningRecipeSnapshot.Capture(recipe);
            }
        }

        public XElement ToXml()
        {

            XElement r = new XElement("PresetInfo");

            // A null name is written as an empty attribute, so reloading yields "" rather than
            // null.
            string textValue = Text ?? "";

            r.Add(new XAttribute("Text", textValue));

            // Invariant culture keeps the decimal point fixed, so 12.5 is always written as "12.5"
            // and never "12,5", which matches the invariant parse in FromXml.
            r.Add(new XAttribute("MaxLimiterValue", MaxLimiterValue.ToString(CultureInfo.InvariantCulture)));

            if (Snapshot != null)
            {
                r.Add(Snapshot.ToXml());
            }

            return r;
        }

        public void FromXml(XElement r)
        {
            // Text is required: when the attribute is missing, Attribute returns null and reading
            // Value throws.
            Text = r.Attribute("Text").Value;

            //MaxLimiterValue attribute is optional for backward compatibility
            var maxLimiterAttr = r.Attribute("MaxLimiterValue");
            if (maxLimiterAttr != null)
            {
                MaxLimiterValue = Convert.ToDouble(maxLimiterAttr.Value, CultureInfo.InvariantCulture);
            }

            //Recipe element is optional
            XElement recipeElement = r.Element(TuningRecipeSnapshot.XmlTag);
            if (recipeElement != null)
            {
                Snapshot = TuningRecipeSnapshot.CreateFromXml(recipeElement);
            }
        }

         public static PresetInfo CreateFromXml(XElement r)
        {
            PresetInfo obj = new PresetInfo();
            obj.FromXml(r);

            return obj;
        }
    }
}

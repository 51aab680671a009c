using System;
using System.Globalization;
using System.Xml.Linq;
using Foundation;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Immutable record of the tuning recipe choices (speaker boxes, crossover,
    /// throw, cardioid, downfill, small-box mode, powered-input type, DPDA version)
    /// that were applied when a preset was saved, so that a preset can be
    /// compared against the current tuning data.
    /// </summary>
    public sealed class TuningRecipeSnapshot
    {
        /// <summary>XML element name ("TuningRecipe") nested inside "PresetInfo".</summary>
        public const string XmlTag = "TuningRecipe";

        /// <summary>Version of the recipe schema this build writes.</summary>
        public const int CurrentVersion = 1;

        /// <summary>Schema version this snapshot was written/parsed with.</summary>
        public int SchemaVersion { get; private set; }

        /// <summary>Hash code of the top box when the preset was saved.</summary>
        public int TopBoxHash { get; private set; }

        /// <summary>Hash code of the sub when the preset was saved.</summary>
        public int SubHash { get; private set; }

        public Crossover Crossover { get; private set; }
        public Crossover SubCrossover { get; private set; }
        public Throw Throw { get; private set; }
        public Cardioid Cardioid { get; private set; }
        public Downfill Downfill { get; private set; }
        public SmallboxModes SmallboxMode { get; private set; }
        public PoweredInput PoweredInput { get; private set; }

        /// <summary>DPDA tuning version when the preset was saved.</summary>
        public byte DpdaVersion { get; private set; }

        private TuningRecipeSnapshot() { }

        public static TuningRecipeSnapshot Capture(SpeakerTuningData td)
        {
            if (td == null) throw new ArgumentNullException("td");

            return new TuningRecipeSnapshot
            {
                SchemaVersion = CurrentVersion,
                TopBoxHash = td.TopBox.GetHashCode(),
                SubHash = td.Sub.GetHashCode(),
                Crossover = td.Crossover,
                SubCrossover = td.SubCrossover,
                Throw = td.Throw,
                Cardioid = td.Cardioid,
                Downfill = td.Downfill,
                SmallboxMode = td.SmallboxMode,
                PoweredInput = td.PoweredInput,
                DpdaVersion = td.DPDAVersion,
            };
        }

        /// <summary>
        /// True when the recipe choices recorded in this snapshot match the given
        /// tuning data.  A snapshot written with a different schema version
        /// always compares as matching (can't prove a mismatch).
        /// </summary>
        public bool Matches(SpeakerTuningData td)
        {
            // A null tuning never matches, even though an unknown schema version would.
            if (td == null) return false;
            // An older or newer snapshot cannot be compared field by field, so it reports a match
            // instead of a false mismatch.
            if (SchemaVersion != CurrentVersion) return true;

            // The boxes are compared by hash code only, so this holds only while TopBox and Sub
            // hash codes are stable across runs and are never null.
            return TopBoxHash == td.TopBox.GetHashCode()
                && SubHash == td.Sub.GetHashCode()
                && Crossover == td.Crossover
                && SubCrossover == td.SubCrossover
                && Throw == td.Throw
                && Cardioid == td.Cardioid
                && Downfill == td.Downfill
                && SmallboxMode == td.SmallboxMode
                && PoweredInput == td.PoweredInput
                && SameDpdaVersion(td);
        }

        /// <summary>
        /// If neither current box is DPDA, any stored DpdaVersion, including 0 from a damaged file,
        /// still matches.
        /// </summary>
        private bool SameDpdaVersion(SpeakerTuningData td)
        {
            // Only compare the DPDA version when one of the boxes is DPDA.
            if (!td.TopBox.IsDPDA && !td.Sub.IsDPDA) return true;
            return DpdaVersion == td.DPDAVersion;
        }

        public XElement ToXml()
        {
            // Enum values are written as their names, which is what ParseEnum reads back; renaming
            // an enum member makes older files fall back to the default.
            return new XElement(XmlTag,
                new XAttribute("Version", SchemaVersion.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("TopBox", TopBoxHash.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("Sub", SubHash.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("Crossover", Crossover.ToString()),
                new XAttribute("SubCrossover", SubCrossover.ToString()),
                new XAttribute("Throw", Throw.ToString()),
                new XAttribute("Cardioid", Cardioid.ToString()),
                new XAttribute("Downfill", Downfill.ToString()),
                new XAttribute("SmallboxMode", SmallboxMode.ToString()),
                new XAttribute("PoweredInput", PoweredInput.ToString()),
                new XAttribute("DpdaVersion", DpdaVersion.ToString(CultureInfo.InvariantCulture))
            );
        }

        /// <summary>
        /// Parses a recipe element.  Malformed or missing attributes fall back
        /// to defaults rather than throwing, so a damaged preset file never
        /// blocks loading.
        /// </summary>
        public static TuningRecipeSnapshot CreateFromXml(XElement r)
        {
            // A null element gives a null snapshot, the same as a preset saved without a recipe.
            if (r == null) return null;

            TuningRecipeSnapshot s = new TuningRecipeSnapshot();
            // A missing Version attribute counts as the current version, so the remaining fields
            // are parsed and compared.
            s.SchemaVersion = ParseInt(r.Attribute("Version"), CurrentVersion);

            // For any other version only SchemaVersion is set; the other fields keep their type
            // defaults and Matches ignores them.
            if (s.SchemaVersion != CurrentVersion)
            {
                // Unknown schema - keep parsed prefix as-is; Matches() will treat it as matching.
                return s;
            }

            // Missing or bad hashes become 0, which then fails to match any box whose hash code is
            // not 0.
            s.TopBoxHash = ParseInt(r.Attribute("TopBox"), 0);
            s.SubHash = ParseInt(r.Attribute("Sub"), 0);
            s.Crossover = ParseEnum(r.Attribute("Crossover"), Crossover.NONE);
            s.SubCrossover = ParseEnum(r.Attribute("SubCrossover"), Crossover.NONE);
            s.Throw = ParseEnum(r.Attribute("Throw"), Throw.NA);
            s.Cardioid = ParseEnum(r.Attribute("Cardioid"), Cardioid.None);
            s.Downfill = ParseEnum(r.Attribute("Downfill"), Downfill.DF);
            s.SmallboxMode = ParseEnum(r.Attribute("SmallboxMode"), SmallboxModes.BiAmp);
            s.PoweredInput = ParsePoweredInput(r.Attribute("PoweredInput"));
            s.DpdaVersion = ParseByte(r.Attribute("DpdaVersion"), 0);

            return s;
        }

        private static int ParseInt(XAttribute attr, int def)
        {
            int v;
            return attr != null && int.TryParse(attr.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : def;
        }

        private static byte ParseByte(XAttribute attr, byte def)
        {
            byte v;
            // Values outside 0 to 255, such as "300", fail TryParse and give the default.
            return attr != null && byte.TryParse(attr.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : def;
        }

        private static T ParseEnum<T>(XAttribute attr, T def) where T : struct
        {
            T v;
            // Enum.TryParse also accepts numeric strings, even ones that name no defined member,
            // and matching is case-sensitive.
            return attr != null && Enum.TryParse(attr.Value, out v) ? v : def;
        }

        /// <summary>
        /// Parses a PoweredInput value through SpeakerModel.ParsePoweredInput;
        /// a missing attribute yields NONE.
        /// </summary>
        private static PoweredInput ParsePoweredInput(XAttribute attr)
        {
            if (attr == null) return PoweredInput.NONE;
            return SpeakerModel.ParsePoweredInput(attr.Value);
        }
    }
}

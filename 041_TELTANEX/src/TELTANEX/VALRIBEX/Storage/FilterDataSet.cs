/*
 * Holds one filter's settings as an immutable value: an enable flag, frequency, gain, Q, slope and
 * a type name. Equality compares Enable, Type and Freq exactly, and Gain, Q and Slope within
 * 0.000001. ToXml writes the set as one element with six attributes through the XMLTagUtility
 * extensions. MakeFromXml reads every matching child of a parent back into a list, and falls back
 * to the legacy element name declared on the enum. ToJSONLog renders a compact JSON object for
 * logs, with numbers in invariant culture.
 */
using Foundation;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Xml.Linq;
using Utilities;

namespace TELTANEX.VALRIBEX.Storage
{
    public struct FilterDataSet
    {
        /// <summary>
        /// Each member's ToString is used as an XML element or attribute name, so renaming a member
        /// changes the stored format. FilterData also names an older element tag, which reads try
        /// when no FilterData child is found.
        /// </summary>
        enum XMLTag {

            [XMLBackwardCompatibileTagAttribute("LACFilterData")]
            FilterData,
            Enable,

            Type,
            
            Frequency,
            
            Gain,
            
            Q,

            Slope
        }

        /// <summary>
        /// Tolerance for Gain, Q and Slope only; Freq is compared exactly.
        /// </summary>
        private const double EPSILON = 0.000001;

        public bool Enable { get; private set; }
        public double Freq { get; private set; }
        public double Gain { get; private set; }
        public double Q { get; private set; }
        public double Slope { get; private set; }
        public string Type { get; private set; }

        /// <summary>
        /// default(FilterDataSet) skips this constructor, which leaves Enable false, every number
        /// at 0 and Type null instead of these defaults.
        /// </summary>
        public FilterDataSet(bool enable = true, double freq = 1000, double gain = 0, double q = 4.0, double slope = 0, string type = "Parametric EQ")
        {
            this.Enable = enable;
            this.Freq = freq;
            this.Gain = gain;
            this.Q = q;
            this.Slope = slope;
            this.Type = type;
        }

        /// <summary>
        /// Example: gains of 0.0 and 0.0000005 count as equal, but frequencies of 1000 and
        /// 1000.0000001 do not. Type is compared ordinally and is case-sensitive.
        /// </summary>
        public static bool operator==(FilterDataSet d1, FilterDataSet d2)
        {
            return d1.Enable == d2.Enable
                && d1.Type == d2.Type
                && d1.Freq == d2.Freq 
                && Math.Abs(d1.Gain - d2.Gain) < EPSILON
                && Math.Abs(d1.Q - d2.Q) < EPSILON
                && Math.Abs(d1.Slope - d2.Slope) < EPSILON;
        }

        public static bool operator !=(FilterDataSet d1, FilterDataSet d2)
        {
            return !(d1 == d2);
        }

        /// <summary>
        /// The element is appended to parentElement, so each call adds another FilterData child. A
        /// null Type leaves the Type attribute out, because SetAttributeValue removes the attribute
        /// on a null value.
        /// </summary>
        public void ToXml(XElement parentElement)
        {
            XElement element = XMLTagUtility.CreateElement(XMLTag.FilterData)
                .WriteAttributeValue(XMLTag.Enable, this.Enable)
                .WriteAttributeValue(XMLTag.Type, this.Type)
                .WriteAttributeValue(XMLTag.Frequency, this.Freq)
                .WriteAttributeValue(XMLTag.Gain, this.Gain)
                .WriteAttributeValue(XMLTag.Q, this.Q)
                .WriteAttributeValue(XMLTag.Slope, this.Slope);

            parentElement.Add(element);
        }

        /// <summary>
        /// Takes direct children named FilterData, and uses LACFilterData only when there are none.
        /// Document order is kept, and the result is an empty list when neither name is present.
        /// </summary>
        public static List<FilterDataSet> MakeFromXml(XElement element)
        {
            return element.ReadXElements(XMLTag.FilterData)
                .Select(FromXml)
                .ToList();
        }

        /// <summary>
        /// Attributes are looked up only under their enum names, because none of those members
        /// carries a legacy tag. The Type text is kept as written, and the other five values go
        /// through Safe conversions.
        /// </summary>
        static FilterDataSet FromXml(XElement element)
        {
            XAttribute enable = element.ReadAttribute(XMLTag.Enable); TelnetLog.Assert(enable != null);
            XAttribute type = element.ReadAttribute(XMLTag.Type); TelnetLog.Assert(type != null);
            XAttribute freq = element.ReadAttribute(XMLTag.Frequency); TelnetLog.Assert(freq != null);
            XAttribute gain = element.ReadAttribute(XMLTag.Gain); TelnetLog.Assert(gain != null);
            XAttribute q = element.ReadAttribute(XMLTag.Q); TelnetLog.Assert(q != null);
            XAttribute slope = element.ReadAttribute(XMLTag.Slope); TelnetLog.Assert(slope != null);

            // The argument order must match the constructor: enable, freq, gain, q, slope, type.
            var filter = new FilterDataSet(Safe.ToBool(enable.Value), Safe.ToDouble(freq.Value), Safe.ToDouble(gain.Value), Safe.ToDouble(q.Value), Safe.ToDouble(slope.Value), type.Value);

            return filter;
        }

        public override bool Equals(object obj)
        {
            // A boxed value of any other type, or null, is unequal; otherwise the same comparisons
            // as == are applied.
            if (!(obj is FilterDataSet))
            {
                return false;
            }

            FilterDataSet other = (FilterDataSet)obj;

            return (other.Enable == this.Enable &&
                string.Equals(other.Type, this.Type) &&                
                other.Freq == this.Freq && 
                Math.Abs(other.Gain - this.Gain) < EPSILON &&
                Math.Abs(other.Q - this.Q) < EPSILON &&
                Math.Abs(other.Slope - this.Slope) < EPSILON);
        }
        public override int GetHashCode()
        {
            // Mixes the six fields by multiplying by 31 and adding, starting from 17. Overflow
            // wraps unless the build enables checked arithmetic, and a null Type contributes 0.
            int hash = 17;

            hash = hash * 31 + Enable.GetHashCode();
            hash = hash * 31 + Freq.GetHashCode();
            hash = hash * 31 + Gain.GetHashCode();
            hash = hash * 31 + Q.GetHashCode();
            hash = hash * 31 + Slope.GetHashCode();
            hash = hash * 31 + (Type?.GetHashCode() ?? 0);

            return hash;
        }

        /// <summary>
        /// With the constructor defaults the output is
        /// {"Enable":true,"Freq":1000,"Gain":0,"Q":4,"Slope":0,"Type":"Parametric EQ"}.
        /// </summary>
        public string ToJSONLog()
        {

            StringBuilder sb = new StringBuilder(128);

            // Start object
            sb.Append('{');

            // Enable - direct boolean, no escaping needed
            sb.Append("\"Enable\":");
            sb.Append(Enable ? "true" : "false");

            // Freq - direct number conversion, no escaping needed
            sb.Append(",\"Freq\":");
            // Invariant culture keeps '.' as the decimal separator, so a locale that uses ','
            // cannot split a number into two JSON values.
            sb.Append(Freq.ToString(CultureInfo.InvariantCulture));

            // Gain - direct number conversion, no escaping needed
            sb.Append(",\"Gain\":");
            sb.Append(Gain.ToString(CultureInfo.InvariantCulture));

            // Q - direct number conversion, no escaping needed
            sb.Append(",\"Q\":");
            sb.Append(Q.ToString(CultureInfo.InvariantCulture));

            // Slope - direct number conversion, no escaping needed
            sb.Append(",\"Slope\":");
            sb.Append(Slope.ToString(CultureInfo.InvariantCulture));

            // Type - string value needs escaping
            sb.Append(",\"Type\":\"");
            // A null or empty Type yields "" because the quotes are written around it regardless.
            AppendEscapedString(sb, Type);
            sb.Append("\"");

            // Close object
            sb.Append('}');

            return sb.ToString();
        }


        /// <summary>
        /// Appends a string to StringBuilder with JSON escaping applied.
        /// </summary>
        /// <param name="sb">StringBuilder to append to.</param>
        /// <param name="str">String to escape and append.</param>
        private static void AppendEscapedString(StringBuilder sb, string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return;
            }

            // Iterate once through string, escaping as needed
            foreach (char c in str)
            {
                switch (c)
                {
                    case '"':
                        sb.Append("\\\"");
                        break;
                    case '\\':
                        sb.Append("\\\\");
                        break;
                    case '\n':
                        sb.Append("\\n");
                        break;
                    case '\r':
                        sb.Append("\\r");
                        break;
                    case '\t':
                        sb.Append("\\t");
                        break;
                    default:
                        if (c < 0x20)
                        {
                            sb.AppendFormat("\\u{0:x4}", (int)c);
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
        }

    }
}

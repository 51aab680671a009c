/*
 * Defines a ratio setting as a SLOPE law over 25 ascending values ending in positive infinity. The
 * text conversions translate them to and from "n:1" text, with "Inf" standing for the infinite
 * step.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// Summary description for RatioControlType.
    /// </summary>
    [Serializable]
    public class RatioSV : UberRackSV
    {
        public RatioSV(TELTANEX.VALRIBEX.Storage.Object parent,
                                UberRackTables.eSvTypes classID,
                                ushort svID,
                                Foundation.eSvValueTypes type,
                                string name,
                                object min,
                                object max,
                                object defaultVal,
                                byte flags) : base(parent, classID, svID, type, name, min, max, defaultVal, flags)
        {
            this.ControlLaw = Foundation.eSvControlLaw.SLOPE;
            this.UnitType = Foundation.eSvUnits.NONE;
            // Increments widen as the ratio grows: 0.1 up to 2.0, 0.2 up to 3.0, then sparse steps
            // to 40. The final PositiveInfinity entry is the top of the range.
            this.UnitValues = new double[]{ 1.000, 1.100, 1.200, 1.300, 1.400,
                                            1.500, 1.600, 1.700, 1.800, 1.900,
                                            2.000, 2.200, 2.400, 2.600, 2.800,
                                            3.000, 3.500, 4.000,
                                            5.000, 7.000, 10.000, 15.000,
                                            20.000, 40.000, double.PositiveInfinity};
        }

        public RatioSV(RatioSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;

        }

        /// <summary>
        /// Appends ":1" to the base's text for the value. Infinity bypasses the base and shows as
        /// "Inf:1".
        /// </summary>
        public override string UnitValueToUnitStringAttributed(double dVal,
                                                              Foundation.eSvUnits unit,
                                                              string Format,
                                                              bool AppendAttribute)

        {
            if (dVal != double.PositiveInfinity)
                return string.Format("{0}:1", base.UnitValueToUnitStringAttributed(dVal, unit, Format, AppendAttribute));
            else
                return "Inf:1";
        }

        /// <summary>
        /// Accepts "n:d" as n divided by d, so "4:2" gives 2.0 before the base parses it; text
        /// without a colon goes straight to the base. Any text, or left part, starting with "inf"
        /// in any letter case returns infinity before double.Parse is reached. Other unparsable
        /// numbers throw.
        /// </summary>
        public override double UnitStringToUnitValueAttributed(string sVal, Foundation.eSvUnits unit)
        {
            int nPosColon = sVal.IndexOf(':');
            if (nPosColon >= 0)
            {
                string sNum = sVal.Substring(0, nPosColon);
                string sDenom = sVal.Substring(nPosColon + 1, sVal.Length - (nPosColon + 1));
                if (sNum.ToUpper().StartsWith("INF"))
                    return double.PositiveInfinity;
                else
                {
                    double dVal = double.Parse(sNum) / double.Parse(sDenom);
                    return base.UnitStringToUnitValueAttributed(dVal.ToString(), unit);
                }
            }
            else
            {
                if (sVal.ToUpper().StartsWith("INF"))
                    return double.PositiveInfinity;
                else
                    return base.UnitStringToUnitValueAttributed(sVal, unit);
            }
        }
    }
}

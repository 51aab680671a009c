/*
 * Defines the compressor hold setting as a SLOPE law over 251 times in seconds. The text
 * conversions are overridden so that SECONDS is shown and typed in milliseconds, while other units
 * use the base class.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// Summary description for CompHoldControlType.
    /// </summary>
    [Serializable]
    public class CompHoldSV : UberRackSV
    {
        public CompHoldSV(TELTANEX.VALRIBEX.Storage.Object parent,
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
            this.UnitType = Foundation.eSvUnits.SECONDS;

            double[] tmp = new double[251];
            for (int i = 0; i < tmp.Length; i++)
            {
                // Index i holds 2i ms: index 0 is 0, index 1 is 0.002 s and index 250 is 0.5 s.
                tmp[i] = (double)i * 2.0 / 1000.0;
            }
            this.UnitValues = tmp;
        }

        public CompHoldSV(CompHoldSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;
        }

        /// <summary>
        /// Multiplies by 1000 and appends "ms" with default formatting, e.g. 0.01 becomes "10ms".
        /// Format and AppendAttribute are only passed on for other units.
        /// </summary>
        public override string UnitValueToUnitStringAttributed(double dVal,
                                                              Foundation.eSvUnits unit,
                                                              string Format,
                                                              bool AppendAttribute)
        {
            if (unit == Foundation.eSvUnits.SECONDS)
                return string.Format("{0}ms", (dVal * 1000.0));
            return base.UnitValueToUnitStringAttributed(dVal, unit, Format, AppendAttribute);
        }

        /// <summary>
        /// Treats SECONDS input as milliseconds, so "10" is divided to 0.01 and rewritten as text
        /// for the base to parse. Text that double.Parse rejects, or text in any other unit,
        /// reaches the base as typed.
        /// </summary>
        public override double UnitStringToUnitValueAttributed(string sVal, Foundation.eSvUnits unit)
        {
            double val = 0;
            bool valueParsed = false;
            try
            {
                // Only FormatException is caught; a null string still throws.
                val = double.Parse(sVal);
                valueParsed = true;
            }
            catch (System.FormatException e)
            {
            }

            if (unit == Foundation.eSvUnits.SECONDS && valueParsed)
                return base.UnitStringToUnitValueAttributed(string.Format("{0}", (val / 1000.0)), unit);
            return base.UnitStringToUnitValueAttributed(sVal, unit);
        }
    }
}

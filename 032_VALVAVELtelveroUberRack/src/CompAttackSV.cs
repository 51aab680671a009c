/*
 * Defines the compressor attack setting as a SLOPE law over a hand-built ascending table of 100
 * times in seconds, spaced more finely at the short end. The text conversions show and accept
 * SECONDS as milliseconds; other units go to the base class.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using System.Collections;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// Summary description for CompAttackControlType.
    /// </summary>
    [Serializable]
    public class CompAttackSV : UberRackSV
    {
        public CompAttackSV(TELTANEX.VALRIBEX.Storage.Object parent,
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

            // Collected in an ArrayList and then copied into a double array. Every element must be
            // a boxed double, or ToArray(typeof(double)) throws InvalidCastException.
            ArrayList a = new ArrayList();

            int i = 0;
            // 0.1 ms to 3.0 ms in 0.1 ms steps (30 values). The 10000.0 literal keeps the division
            // in floating point.
            for (i = 1; i <= 30; i++)
                a.Add(i / 10000.0);

            // Then 3.2-6.0 ms by 0.2 (15 values), 6.3-9.0 ms by 0.3 (10), 9.4-13.0 ms by 0.4 (10)
            // and 13.5-15.0 ms by 0.5 (4).
            for (i = 32; i <= 60; i += 2)
                a.Add(i / 10000.0);

            for (i = 63; i <= 90; i += 3)
                a.Add(i / 10000.0);

            for (i = 94; i <= 130; i += 4)
                a.Add(i / 10000.0);

            for (i = 135; i <= 150; i += 5)
                a.Add(i / 10000.0);

            // Continues over 1000.0: 16-20 ms by 1 (5 values), 22-50 ms by 2 (15), 55-80 ms by 5
            // (6), then 90 and 100 ms (2).
            for (i = 16; i <= 20; i++)
                a.Add(i / 1000.0);

            for (i = 22; i <= 50; i += 2)
                a.Add(i / 1000.0);

            for (i = 55; i <= 80; i += 5)
                a.Add(i / 1000.0);

            for (i = 90; i <= 100; i += 10)
                a.Add(i / 1000.0);

            // Three final steps at 125, 150 and 200 ms bring the table to 100 strictly ascending
            // entries.
            a.Add((double)0.125);
            a.Add((double)0.150);
            a.Add((double)0.200);

            this.UnitValues = (double[])a.ToArray(typeof(double));
        }

        public CompAttackSV(CompAttackSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;
        }

        /// <summary>
        /// SECONDS values are shown as milliseconds with default number formatting, e.g. 0.005 as
        /// "5ms"; Format and AppendAttribute are used only for other units.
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
        /// SECONDS text is taken as milliseconds, so "5" becomes 0.005 before the base parses it.
        /// Unparsable text, or text in any other unit, goes to the base unchanged.
        /// </summary>
        public override double UnitStringToUnitValueAttributed(string sVal, Foundation.eSvUnits unit)
        {
            double val = 0;
            bool valueParsed = false;
            try
            {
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

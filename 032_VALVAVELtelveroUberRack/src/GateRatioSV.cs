/*
 * Defines the gate ratio setting as a SLOPE law over 22 descending fractions, each the reciprocal
 * of the shown ratio. The text conversions translate between that fraction and "1:n" text.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// Summary description for CompRatioControlType.
    /// </summary>
    [Serializable]
    public class GateRatioSV : UberRackSV
    {
        public GateRatioSV(TELTANEX.VALRIBEX.Storage.Object parent,
            UberRackTables.eSvTypes classID,
            ushort svID,
            Foundation.eSvValueTypes type,
            string name,
            object min,
            object max,
            object defaultVal,
            byte flags) :
            base(parent, classID, svID, type, name, min, max, defaultVal, flags)
        {
            this.ControlLaw = Foundation.eSvControlLaw.SLOPE;
            this.UnitType = Foundation.eSvUnits.NONE;
            _UnitValueOrder = Order.Descending;
            // Each entry is 1/n for n = 1, 1.1, 1.2 ... 2, 2.2 ... 3, 3.5, 4, 5, 7, 10, 15, so the
            // list falls from 1.0 to about 0.067.
            this.UnitValues = new double[] {
                1.000,  0.9090909090909091,  0.8333333333333334,  0.7692307692307692,  0.7142857142857143,
                0.6666666666666666,  0.625,  0.5882352941176471,  0.5555555555555556,  0.5263157894736842,
                0.5,  0.45454545454545453,  0.4166666666666667,  0.3846153846153846,  0.35714285714285715,
                0.3333333333333333,  0.2857142857142857,  0.25,  0.2,  0.14285714285714285,  0.1,  0.06666666666666667
            };
        }

        public GateRatioSV(GateRatioSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;

        }

        /// <summary>
        /// Shows the reciprocal after "1:" using the caller's Format, e.g. 0.25 with Format "0"
        /// gives "1:4"; unit and AppendAttribute are ignored.
        /// </summary>
        public override string UnitValueToUnitStringAttributed(double dVal,
                                                              Foundation.eSvUnits unit,
                                                              string Format,
                                                              bool AppendAttribute)
        {
            return string.Format("1:{0:" + Format + "}", (1 / dVal));
        }

        /// <summary>
        /// Text with a colon is divided left part by right part, so "1:4" gives 0.25 before the
        /// base parses it. Text without a colon goes to the base as-is, so it must already be the
        /// fraction, not n. A bad number on either side throws from double.Parse, which is not
        /// caught here.
        /// </summary>
        public override double UnitStringToUnitValueAttributed(string sVal, Foundation.eSvUnits unit)
        {
            int nPosColon = sVal.IndexOf(':');
            if (nPosColon >= 0)
            {
                string sDenom = sVal.Substring(0, nPosColon);
                string sNum = sVal.Substring(nPosColon + 1, sVal.Length - (nPosColon + 1));
                double dVal = double.Parse(sDenom) / double.Parse(sNum);
                return base.UnitStringToUnitValueAttributed(dVal.ToString(), unit);
            }
            else
            {
                return base.UnitStringToUnitValueAttributed(sVal, unit);
            }
        }
    }
}

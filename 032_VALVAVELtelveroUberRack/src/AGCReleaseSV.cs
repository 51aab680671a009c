/*
 * Sets up the AGC release setting as a SLOPE law over 59 steps in tenths units, held in descending
 * order. The table order is flagged as descending to match.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// AGC Release Control object
    /// </summary>
    [Serializable]
    public class AGCReleaseSV : UberRackSV
    {

        public AGCReleaseSV(TELTANEX.VALRIBEX.Storage.Object parent,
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
            this.UnitType = Foundation.eSvUnits.TENTHS;
            // Must agree with the table built below, which runs from high to low.
            _UnitValueOrder = Order.Descending;

            // Starts at 10.0 and steps down by 0.2 while the running value is above 2.0, then by
            // 0.1, ending near 0.2. The values are stored without rounding.
            double[] tmp = new double[59];
            double cur = 10.0;
            for (int i = 0; i < tmp.Length; i++)
            {
                tmp[i] = cur;
                if (cur > 2.0)
                    cur -= 0.2;
                else
                    cur -= 0.1;
            }
            this.UnitValues = tmp;
        }

        public AGCReleaseSV(AGCReleaseSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;
        }
    }
}

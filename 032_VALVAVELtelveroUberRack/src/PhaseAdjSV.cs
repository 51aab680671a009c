/*
 * Defines a SLOPE-law phase setting whose steps are a fixed ascending table with no unit attached.
 * The copy constructor carries the law, unit type and table over.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// A slider of phase from -175 to 0
    /// </summary>
    [Serializable]
    public class PhaseAdjSV : UberRackSV
    {

        public PhaseAdjSV(TELTANEX.VALRIBEX.Storage.Object parent,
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

            // Ascending order matches the table below, which climbs from -175 toward 0.
            _UnitValueOrder = Order.Ascending;

            // build up array of 5 degree from -175 to 0.
            double[] tmp = new double[36];

            for (int i = 0; i < tmp.Length; i++)
            {
                // Index 0 is -175 and index 35 is -175 + 175 = 0, so 36 entries cover the range in
                // 5-degree steps.
                tmp[i] = -175 + (i * 5);
            }

            this.UnitValues = tmp;

        }

        public PhaseAdjSV(PhaseAdjSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;
        }
    }
}

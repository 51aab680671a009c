/*
 * Defines the compressor gain setting as a SLOPE law over 81 scalar steps. The copy constructor
 * carries the law, unit type and table over from another instance.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// Summary description for CompGainControlType.
    /// </summary>
    [Serializable]
    public class CompGainSV : UberRackSV
    {
        public CompGainSV(TELTANEX.VALRIBEX.Storage.Object parent,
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
            this.UnitType = Foundation.eSvUnits.SCALAR;
            double[] tmp = new double[81];
            for (int i = 0; i < tmp.Length; i++)
            {
                // Half-unit steps centred on zero: index 0 is -20.0, index 40 is 0.0 and index 80
                // is +20.0.
                tmp[i] = ((double)i * 0.5) - 20.0;
            }
            this.UnitValues = tmp;
        }

        /// <summary>
        /// Takes the table from the source instead of recomputing it.
        /// </summary>
        public CompGainSV(CompGainSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;
        }
    }
}

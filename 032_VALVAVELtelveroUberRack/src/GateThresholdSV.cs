/*
 * Defines the gate threshold setting as a SLOPE law over 71 whole-decibel peak-level steps. The
 * copy constructor takes the law, unit type and table from another instance.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// Summary description for CompThresholdControlType.
    /// </summary>
    [Serializable]
    public class GateThresholdSV : UberRackSV
    {

        public GateThresholdSV(TELTANEX.VALRIBEX.Storage.Object parent,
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
            // dB is the offered unit set; the steps themselves are marked as PEAKLEVEL.
            this.UnitsSet = Foundation.eSvUnits.dB;
            this.UnitType = Foundation.eSvUnits.PEAKLEVEL;

            double[] tmp = new double[71];
            for (int i = 0; i < tmp.Length; i++)
            {
                // Index i holds i - 70, so index 0 is -70 dB and index 70 is 0 dB.
                tmp[i] = i - 70;
            }
            this.UnitValues = tmp;
        }

        public GateThresholdSV(GateThresholdSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;
        }
    }
}

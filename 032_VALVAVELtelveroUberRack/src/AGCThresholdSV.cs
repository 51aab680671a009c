/*
 * Defines the AGC threshold setting as a SLOPE law over 31 whole-decibel peak-level steps, built
 * in the full constructor. The copy constructor carries the law, unit type and table over from
 * another instance.
 */
namespace VALVAVEL.telvero.UberRack
{
    using System;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// Summary description for AGCThresholdControlType.
    /// </summary>
    [Serializable]
    public class AGCThresholdSV : UberRackSV
    {
        public AGCThresholdSV(TELTANEX.VALRIBEX.Storage.Object parent,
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
            // Offers dB as the unit set and marks the stored steps as PEAKLEVEL values.
            this.UnitsSet = Foundation.eSvUnits.dB;
            this.UnitType = Foundation.eSvUnits.PEAKLEVEL;

            // Index i holds i - 80, so the steps run from -80 at index 0 to -50 at index 30 in 1
            // dB increments.
            double[] tmp = new double[31];
            for (int i = 0; i < tmp.Length; i++)
            {
                tmp[i] = i - 80;
            }
            this.UnitValues = tmp;
        }

        public AGCThresholdSV(AGCThresholdSV sv) : base(sv)
        {
            this.ControlLaw = sv.ControlLaw;
            this.UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;
        }
    }
}

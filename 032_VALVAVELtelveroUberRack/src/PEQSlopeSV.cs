/*
 * Defines a slope setting value in decibels per octave whose unit-value table holds five slopes:
 * 3, 4.5, 6, 9 and 12.
 */
using System;

namespace VALVAVEL.telvero.UberRack
{
    using TELTANEX.VALRIBEX.Storage;
    using Foundation;

    [Serializable]
    public class PEQSlopeSV : UberRackSV
    {
        //----------------------------------------------------------------------------------------

        public PEQSlopeSV(Object parent, UberRackTables.eSvTypes classID, ushort svID, eSvValueTypes type, string name, object min, object max, object defaultVal, byte flags)
          : base(parent, classID, svID, type, name, min, max, defaultVal, flags)
        {
            ControlLaw = eSvControlLaw.SVC_SNAP2LOG;

            UnitType = eSvUnits.SVU_DB_PER_OCTAVE;

            // The steps are uneven, 1.5 dB apart up to 6 and then 3 dB apart.
            UnitValues = new double[] { 3, 4.5, 6, 9, 12 };
        }

        // Copy Ctor
        public PEQSlopeSV(PEQSlopeSV peqSV)
            : base(peqSV)
        {
            ControlLaw = peqSV.ControlLaw;
            UnitType = peqSV.UnitType;
            this.UnitValues = peqSV.UnitValues;
        }

        //----------------------------------------------------------------------------------------
    }
}

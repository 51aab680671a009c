/*
 * Defines the PEQQSV setting value, shown in octaves by default and also offered with no unit or
 * with the delta unit. Its constructor loads a fixed ascending table of 85 octave values. The copy
 * constructor reassigns the control law, unit type and table from the source.
 */
using System;

namespace VALVAVEL.telvero.UberRack
{
    using TELTANEX.VALRIBEX.Storage;
    using Foundation;

    [Serializable]
    public class PEQQSV : UberRackSV
    {
        //----------------------------------------------------------------------------------------

        public PEQQSV(Object parent, UberRackTables.eSvTypes classID, ushort svID, eSvValueTypes type, string name, object min, object max, object defaultVal, byte flags)
          : base(parent, classID, svID, type, name, min, max, defaultVal, flags)
        {
            ControlLaw = eSvControlLaw.SVC_SNAP2LOG;

            // UnitsSet combines, as flags, the units this value can be shown in, and UnitType
            // picks octaves from among them as the default.
            UnitsSet = eSvUnits.SVU_NONE | eSvUnits.SVU_DELTA | eSvUnits.SVU_OCTAVES;
            UnitType = eSvUnits.SVU_OCTAVES;

            // Entries rise from 0.129151 at index 0 to 16.531304 at index 84.
            UnitValues = new double[] { 0.129151, 0.136831, 0.144967, 0.153587, 0.16272, 0.172396, 0.182647, 0.193508, 0.205014, 0.217205, 0.230121, 0.243804, 0.258302, 0.273661, 0.289934, 0.307174, 0.32544, 0.344791, 0.365294, 0.387015, 0.410028, 0.43441, 0.460241, 0.487609, 0.516603, 0.547322, 0.579868, 0.614348, 0.650879, 0.689583, 0.730587, 0.77403, 0.820057, 0.86882, 0.920482, 0.975217, 1.033206, 1.094644, 1.159735, 1.228696, 1.301759, 1.379165, 1.461175, 1.548061, 1.640113, 1.737639, 1.840965, 1.950434, 2.066413, 2.189288, 2.31947, 2.457393, 2.603517, 2.75833, 2.922349, 3.096121, 3.280226, 3.475278, 3.681929, 3.900868, 4.132826, 4.378577, 4.63894, 4.914786, 5.207034, 5.516661, 5.844698, 6.192242, 6.560452, 6.950557, 7.363859, 7.801736, 8.265652, 8.757153, 9.27788, 9.829572, 10.414069, 11.033321, 11.689397, 12.384485, 13.120904, 13.901114, 14.727717, 15.603473, 16.531304 };

        }

        // Copy Ctor
        public PEQQSV(PEQQSV peqSV)
            : base(peqSV)
        {
            ControlLaw = peqSV.ControlLaw;
            UnitType = peqSV.UnitType;
            this.UnitValues = peqSV.UnitValues;
        }

        
//----------------------------------------------------------------------------------------
    }
}

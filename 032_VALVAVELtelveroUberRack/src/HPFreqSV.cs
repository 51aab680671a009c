/*
 * Defines a frequency setting value in hertz whose lowest table entry, 0, is shown as the off
 * state. The constructor loads an ascending frequency table. The two overrides show 0 as "Off" and
 * parse any text beginning with "off" back to 0, so the off state survives a round trip through
 * text. Every other value uses the base formatting and parsing.
 */
using System;

namespace VALVAVEL.telvero.UberRack
{
	using TELTANEX.VALRIBEX.Storage;
	using Foundation;


    //================================================================================================
    //
    //================================================================================================
		
	[Serializable] public class HPFreqSV : UberRackSV
	{
		//--------------------------------------------------------------------------------
		
		public HPFreqSV( Object parent, UberRackTables.eSvTypes classID, ushort svID, eSvValueTypes type, string name, object min, object max, object defaultVal, byte flags ) 
          : base(parent,classID,svID,type,name,min,max,defaultVal,flags)
		{
			ControlLaw = eSvControlLaw.SVC_SNAP2LOG;
			
			UnitType = eSvUnits.SVU_HERTZ;
			// Entry 0 sits ahead of the lowest frequency, so the off position comes first and the
			// remaining entries ascend.
			UnitValues = new double[]
            {
                0, 14.960, 15.850, 16.790, 17.780, 18.840, 19.950, 21.130, 22.390, 23.710, 25.120, 26.610, 28.180, 29.850, 31.620, 33.50, 35.48, 37.58, 39.81, 42.17, 44.67, 47.32, 50.12, 53.09, 56.23, 59.57, 63.10, 66.83, 70.79, 74.99, 79.43, 84.14, 89.13, 94.41, 100, 105.93, 112.2, 118.85
            };
		}

		// Copy Ctor
		public HPFreqSV(HPFreqSV sv) : base(sv)
		{
			ControlLaw = sv.ControlLaw;
			UnitType = sv.UnitType;
			UnitValues = sv.UnitValues;
		}

        public override string UnitValueToUnitStringAttributed(double dVal, eSvUnits unit, string Format, bool AppendAttribute)
        {
            if (dVal == 0)
            {
                return "Off";
            }

            return base.UnitValueToUnitStringAttributed(dVal, unit, Format, AppendAttribute);
        }

        public override double UnitStringToUnitValueAttributed(string sVal, eSvUnits unit)
        {
            // Matching is case-insensitive, so "Off", "OFF" and "off" all map to 0.
            if (sVal.ToLower().StartsWith("off"))
            {
                return 0;
            }

            return base.UnitStringToUnitValueAttributed(sVal, unit);
        }

		//--------------------------------------------------------------------------------
	}
}

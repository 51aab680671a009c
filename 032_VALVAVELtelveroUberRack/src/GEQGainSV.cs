/*
 * Defines the GEQGainSV setting value, a decibel gain whose unit-value table runs from -15 to +15
 * dB in 0.5 dB steps.
 */
using System;

namespace VALVAVEL.telvero.UberRack
{
    using TELTANEX.VALRIBEX.Storage;
    using Foundation;

	//--------------------------------------------------------------------------------
	
	[Serializable] public class GEQGainSV : UberRackSV
	{
		//--------------------------------------------------------------------------------
		
		public GEQGainSV( Object parent, UberRackTables.eSvTypes classID, ushort svID, eSvValueTypes type, string name, object min, object max, object defaultVal, byte flags ) 
          : base(parent,classID,svID,type,name,min,max,defaultVal,flags)
		{
			ControlLaw = eSvControlLaw.SVC_SNAP2LOG;
			
			UnitType = eSvUnits.SVU_DECIBEL;
			 
            double[] Val = new double[61];
            for (int I = 0; I < Val.Length; ++I)
            {
                // The 2d divisor forces floating-point division, because integer division would
                // merge neighbouring steps. I=0 gives -15, I=30 gives 0 and I=60 gives +15, so the
                // 61 entries cover the range exactly.
                Val[I] = (I - 30)/2d;

            }
            UnitValues = Val;
		}

        // Copy Ctor
        public GEQGainSV(GEQGainSV sv)
            : base(sv)
        {
            ControlLaw = sv.ControlLaw;
            UnitType = sv.UnitType;
            this.UnitValues = sv.UnitValues;
        }
        
        //--------------------------------------------------------------------------------
	}
}

/*
 * De-esser sidechain high-pass frequency state variable: the full constructor gives the base its
 * range and default and fixes an SVC_SNAP2LOG control law with hertz units.
 */
using System;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The de-esser's sidechain high-pass frequency in Hz.</summary>
	[Serializable]
	public class DSHPFreqSV : UberRackSV
	{
		public DSHPFreqSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.SVC_SNAP2LOG;
			this.UnitType = Foundation.eSvUnits.SVU_HERTZ;
		}

		public DSHPFreqSV(DSHPFreqSV sv)
			: base(sv)
		{
			// Taken from sv rather than reset, so a copy keeps its source's law and unit.
			this.ControlLaw = sv.ControlLaw;
			this.UnitType = sv.UnitType;
		}
	}
}

/*
 * Declares a read-only state variable that still notifies on change and shows its value as text:
 * code 0 as "96 kHz", code 1 as "48 kHz". The copy constructor takes the control law and strings
 * from the source variable.
 */
using System;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The sample rate the device runs at (code 0 is 96 kHz, as in Globals).</summary>
	[Serializable]
	public class SampleRateSV : UberRackSV
	{
		public SampleRateSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.NonWritableWithNotification;
			this.UnitStrings = SampleRateSV._StringValues;
		}

		public SampleRateSV(SampleRateSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;
			this.UnitStrings = sv.UnitStrings;
		}

		private static String[] _StringValues = new String[] { "96 kHz", "48 kHz" };
	}
}

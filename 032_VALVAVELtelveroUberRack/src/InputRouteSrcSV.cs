/*
 * Holds which of four inputs a router passes on. It is writable with change notification and
 * labelled by four unit strings, so the default editor offers it as a list, where UnitValue 2
 * selects "Input 3".
 */
using System;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The input an input router passes on.</summary>
	[Serializable]
	public class InputRouteSrcSV : UberRackSV
	{
		public InputRouteSrcSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.WritableWithNotification;
			this.UnitStrings = InputRouteSrcSV._StringValues;
		}

		public InputRouteSrcSV(InputRouteSrcSV sv)
			: base(sv)
		{
			// A copy takes the source's control law and labels as they stand now, not the
			// defaults.
			this.ControlLaw = sv.ControlLaw;
			this.UnitStrings = sv.UnitStrings;
		}

		/// <summary>
		/// The editor uses the value as the index into these labels.
		/// </summary>
		private static String[] _StringValues = new String[] { "Input 1", "Input 2", "Input 3", "Input 4" };
	}
}

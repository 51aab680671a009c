/*
 * Selects which of the eight mixer outputs a mid router passes on. Its eight unit strings make the
 * default editor show a list, and a value outside 0 to 7 leaves the list's selection where it was.
 */
using System;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The source a mid router passes on: one of the eight mixer outputs.</summary>
	[Serializable]
	public class MidRouteSrcSV : UberRackSV
	{
		public MidRouteSrcSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.WritableWithNotification;
			this.UnitStrings = MidRouteSrcSV._StringValues;
		}

		public MidRouteSrcSV(MidRouteSrcSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;
			this.UnitStrings = sv.UnitStrings;
		}

		/// <summary>
		/// Index n labels value n, so a value of 4 shows "Mix 5".
		/// </summary>
		private static String[] _StringValues = new String[] { "Mix 1", "Mix 2", "Mix 3", "Mix 4", "Mix 5", "Mix 6", "Mix 7", "Mix 8" };
	}
}

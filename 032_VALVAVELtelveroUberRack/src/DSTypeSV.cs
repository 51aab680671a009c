using System;
using TELTANEX.VALRIBEX.Storage;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The de-esser's type: DS1 works on everything above its frequency (high-pass), DS2 on a band around it, as wide as its Q.</summary>
	[Serializable]
	public class DSTypeSV : UberRackSV
	{
		public enum Type : byte { DS1, DS2 }

		public DSTypeSV(TELTANEX.VALRIBEX.Storage.Object parent, UberRackTables.eSvTypes classID, UInt16 svID, Foundation.eSvValueTypes type, String name, object min, object max, object defaultVal, Byte flags)
			: base(parent, classID, svID, type, name, min, max, defaultVal, flags)
		{
			this.ControlLaw = Foundation.eSvControlLaw.WritableWithNotification;
			this.UnitStrings = DSTypeSV._StringValues;
		}

		public DSTypeSV(DSTypeSV sv)
			: base(sv)
		{
			this.ControlLaw = sv.ControlLaw;
			this.UnitStrings = sv.UnitStrings;
		}

		private static String[] _StringValues = new String[] { "DS1", "DS2" };
	}
}

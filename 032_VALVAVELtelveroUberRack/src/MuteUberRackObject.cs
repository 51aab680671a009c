using System;

using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

using VALVAVEL.telvero.UberRack.Editors;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The mute and solo buttons of the eight outputs.</summary>
	public class MuteUberRackObject : UberRackObject
	{
		public MuteUberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd)
		{
		}

		public MuteUberRackObject(MuteUberRackObject obj)
			: base(obj)
		{
		}

		/// <summary>The length is ignored: the module comes in one size.</summary>
		public static MuteUberRackObject CreateInstance(uint len, byte col, byte row, VirtualDevice vd)
		{
			return new MuteUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassMute4800, col, row, vd);
		}

		public override bool isSameClass(ushort classID)
		{
			return classID == (ushort)UberRackTables.eObjTypes.ObjClassMute4800;
		}

		public override uint len
		{
			get { return 1; }
		}

		public override UberRackObject.ObjectType Type
		{
			get { return UberRackObject.ObjectType.None; }
		}

		/// <summary>Opens the module's editor: one control per state variable.</summary>
		public override FormProxy Edit(FormTypes formType)
		{
			if (this._Form == null)
			{
				_Form = new DefaultObjectEditor(this);
				_Form.Closed += new EventHandler(Form_Closed);
			}
			return new FormProxy(_Form, new FormId(Node.Address, VirtualDevice.Index, Address), new FormsAvailable(1), FormTypes.Primary);
		}
	}
}

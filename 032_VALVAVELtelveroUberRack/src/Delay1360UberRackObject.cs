using System;

using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

using VALVAVEL.telvero.UberRack.Editors;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>An output delay of up to 1360 ms, one channel.</summary>
	public class Delay1360UberRackObject : UberRackObject
	{
		public Delay1360UberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd)
		{
		}

		public Delay1360UberRackObject(Delay1360UberRackObject obj)
			: base(obj)
		{
		}

		/// <summary>The length is ignored: the module comes in one size.</summary>
		public static Delay1360UberRackObject CreateInstance(uint len, byte col, byte row, VirtualDevice vd)
		{
			return new Delay1360UberRackObject((ushort)UberRackTables.eObjTypes.ObjClass1360DelayMono, col, row, vd);
		}

		public override bool isSameClass(ushort classID)
		{
			return classID == (ushort)UberRackTables.eObjTypes.ObjClass1360DelayMono;
		}

		public override uint len
		{
			get { return 1; }
		}

		public override UberRackObject.ObjectType Type
		{
			get { return UberRackObject.ObjectType.OutputDelay; }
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

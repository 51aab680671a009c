using System;

using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

using VALVAVEL.telvero.UberRack.Editors;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>A delay of no length (a placeholder in the delay column), one channel.</summary>
	public class Delay0UberRackObject : UberRackObject
	{
		public Delay0UberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd)
		{
		}

		public Delay0UberRackObject(Delay0UberRackObject obj)
			: base(obj)
		{
		}

		/// <summary>The length is ignored: the module comes in one size.</summary>
		public static Delay0UberRackObject CreateInstance(uint len, byte col, byte row, VirtualDevice vd)
		{
			return new Delay0UberRackObject((ushort)UberRackTables.eObjTypes.ObjClass0DelayMono, col, row, vd);
		}

		public override bool isSameClass(ushort classID)
		{
			return classID == (ushort)UberRackTables.eObjTypes.ObjClass0DelayMono;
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

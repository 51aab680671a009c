using System;

using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

using VALVAVEL.telvero.UberRack.Editors;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>A zone controller that picks a source or scene (ZC3, ZC4, ZC5, ZC9).</summary>
	public class ZCUberRackObject : UberRackObject
	{
		public ZCUberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd)
		{
		}

		public ZCUberRackObject(ZCUberRackObject obj)
			: base(obj)
		{
		}

		/// <summary>The class id names the shape, so the length is not needed to pick it.</summary>
		public static ZCUberRackObject CreateInstance(ushort classID, uint len, byte col, byte row, VirtualDevice vd)
		{
			return new ZCUberRackObject(classID, col, row, vd);
		}

		public override bool isSameClass(ushort classID)
		{
			return classID == ClassID;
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

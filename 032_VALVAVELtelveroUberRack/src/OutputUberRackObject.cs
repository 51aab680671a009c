using System;

using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

using VALVAVEL.telvero.UberRack.Editors;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The output channels (one class per output count).</summary>
	public class OutputUberRackObject : UberRackObject
	{
		public OutputUberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd)
		{
		}

		public OutputUberRackObject(OutputUberRackObject obj)
			: base(obj)
		{
		}

		/// <summary>The class id names the shape, so the length is not needed to pick it.</summary>
		public static OutputUberRackObject CreateInstance(ushort classID, uint len, byte col, byte row, VirtualDevice vd)
		{
			return new OutputUberRackObject(classID, col, row, vd);
		}

		public override bool isSameClass(ushort classID)
		{
			return classID == ClassID;
		}

		public override UberRackObject.ObjectType Type
		{
			get { return UberRackObject.ObjectType.Output; }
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

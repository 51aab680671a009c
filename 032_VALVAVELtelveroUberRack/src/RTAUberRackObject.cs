/*
 * Models the real-time analyser as a one-size module: CreateInstance always builds class
 * ObjClassUberRTA, isSameClass accepts only that id, len is fixed at 1, and Edit opens the default
 * editor, one per module.
 */
using System;

using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

using VALVAVEL.telvero.UberRack.Editors;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>The real-time analyser.</summary>
	public class RTAUberRackObject : UberRackObject
	{
		public RTAUberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd)
		{
		}

		public RTAUberRackObject(RTAUberRackObject obj)
			: base(obj)
		{
		}

		/// <summary>The length is ignored: the module comes in one size.</summary>
		public static RTAUberRackObject CreateInstance(uint len, byte col, byte row, VirtualDevice vd)
		{
			// len is not read, so every requested channel count yields the same analyser at the
			// given column and row.
			return new RTAUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassUberRTA, col, row, vd);
		}

		public override bool isSameClass(ushort classID)
		{
			return classID == (ushort)UberRackTables.eObjTypes.ObjClassUberRTA;
		}

		public override uint len
		{
			get { return 1; }
		}

		public override UberRackObject.ObjectType Type
		{
			get { return UberRackObject.ObjectType.RTA; }
		}

		/// <summary>Opens the module's editor: one control per state variable.</summary>
		public override FormProxy Edit(FormTypes formType)
		{
			// Built once and reused while _Form holds it, so the Closed handler is attached a
			// single time; whatever formType is asked for, the proxy reports a Primary form.
			if (this._Form == null)
			{
				_Form = new DefaultObjectEditor(this);
				_Form.Closed += new EventHandler(Form_Closed);
			}
			return new FormProxy(_Form, new FormId(Node.Address, VirtualDevice.Index, Address), new FormsAvailable(1), FormTypes.Primary);
		}
	}
}

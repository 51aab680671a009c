using System;

using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

using VALVAVEL.telvero.UberRack.Editors;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>An output delay of up to 170 ms on one to eight channels.</summary>
	public class Delay170UberRackObject : UberRackObject
	{
		public Delay170UberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd)
		{
		}

		public Delay170UberRackObject(Delay170UberRackObject obj)
			: base(obj)
		{
		}

		/// <summary>The class ids by channel count (index 0 is one channel).</summary>
		private static readonly UberRackTables.eObjTypes[] ClassIds = new UberRackTables.eObjTypes[] {
			UberRackTables.eObjTypes.ObjClass170DelayMono,
			UberRackTables.eObjTypes.ObjClass170DelayStereo,
			UberRackTables.eObjTypes.ObjClass170DelayTri,
			UberRackTables.eObjTypes.ObjClass170DelayQuad,
			UberRackTables.eObjTypes.ObjClass170DelayPent,
			UberRackTables.eObjTypes.ObjClass170DelaySix,
			UberRackTables.eObjTypes.ObjClass170DelaySept,
			UberRackTables.eObjTypes.ObjClass170DelayOct };

		/// <summary>The module with len channels; null for a channel count it does not come in.</summary>
		public static Delay170UberRackObject CreateInstance(uint len, byte col, byte row, VirtualDevice vd)
		{
			if (len < 1 || len > ClassIds.Length)
				return null;
			return new Delay170UberRackObject((ushort)ClassIds[len - 1], col, row, vd);
		}

		public override bool isSameClass(ushort classID)
		{
			return Array.IndexOf(ClassIds, (UberRackTables.eObjTypes)classID) >= 0;
		}

		/// <summary>The number of channels.</summary>
		public override uint len
		{
			get { return (uint)(Array.IndexOf(ClassIds, (UberRackTables.eObjTypes)ClassID) + 1); }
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

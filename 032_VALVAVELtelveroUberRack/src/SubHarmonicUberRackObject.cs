using System;

using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

using VALVAVEL.telvero.UberRack.Editors;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>A sub-harmonic synth on one to eight channels.</summary>
	public class SubHarmonicUberRackObject : UberRackObject
	{
		public SubHarmonicUberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd)
		{
		}

		public SubHarmonicUberRackObject(SubHarmonicUberRackObject obj)
			: base(obj)
		{
		}

		/// <summary>The class ids by channel count (index 0 is one channel).</summary>
		private static readonly UberRackTables.eObjTypes[] ClassIds = new UberRackTables.eObjTypes[] {
			UberRackTables.eObjTypes.ObjClassSubHMono,
			UberRackTables.eObjTypes.ObjClassSubHStereo,
			UberRackTables.eObjTypes.ObjClassSubHTri,
			UberRackTables.eObjTypes.ObjClassSubHQuad,
			UberRackTables.eObjTypes.ObjClassSubHPent,
			UberRackTables.eObjTypes.ObjClassSubHSix,
			UberRackTables.eObjTypes.ObjClassSubHSept,
			UberRackTables.eObjTypes.ObjClassSubHOct };

		/// <summary>The module with len channels; null for a channel count it does not come in.</summary>
		public static SubHarmonicUberRackObject CreateInstance(uint len, byte col, byte row, VirtualDevice vd)
		{
			if (len < 1 || len > ClassIds.Length)
				return null;
			return new SubHarmonicUberRackObject((ushort)ClassIds[len - 1], col, row, vd);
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
			get { return UberRackObject.ObjectType.SubH; }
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

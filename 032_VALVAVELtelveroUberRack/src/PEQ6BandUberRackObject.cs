using System;

using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

using VALVAVEL.telvero.UberRack.Editors;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>A six-band parametric EQ after the crossover, on one to eight channels.</summary>
	public class PEQ6BandUberRackObject : UberRackObject
	{
		public PEQ6BandUberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd)
		{
		}

		public PEQ6BandUberRackObject(PEQ6BandUberRackObject obj)
			: base(obj)
		{
		}

		/// <summary>The class ids by channel count (index 0 is one channel).</summary>
		private static readonly UberRackTables.eObjTypes[] ClassIds = new UberRackTables.eObjTypes[] {
			UberRackTables.eObjTypes.ObjClassPostPEQ6BandMono,
			UberRackTables.eObjTypes.ObjClassPostPEQ6BandStereo,
			UberRackTables.eObjTypes.ObjClassPostPEQ6BandTri,
			UberRackTables.eObjTypes.ObjClassPostPEQ6BandQuad,
			UberRackTables.eObjTypes.ObjClassPostPEQ6BandPent,
			UberRackTables.eObjTypes.ObjClassPostPEQ6BandSix,
			UberRackTables.eObjTypes.ObjClassPostPEQ6BandSept,
			UberRackTables.eObjTypes.ObjClassPostPEQ6BandOct };

		/// <summary>The module with len channels; null for a channel count it does not come in.</summary>
		public static PEQ6BandUberRackObject CreateInstance(uint len, byte col, byte row, VirtualDevice vd)
		{
			if (len < 1 || len > ClassIds.Length)
				return null;
			return new PEQ6BandUberRackObject((ushort)ClassIds[len - 1], col, row, vd);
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
			get { return UberRackObject.ObjectType.PEQ6; }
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

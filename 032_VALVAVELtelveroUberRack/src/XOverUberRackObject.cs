using System;

using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

using VALVAVEL.telvero.UberRack.Editors;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>A crossover: one to four inputs split into up to eight outputs (the class id names the shape, e.g. 2x6).</summary>
	public class XOverUberRackObject : UberRackObject
	{
		public XOverUberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd)
		{
		}

		public XOverUberRackObject(XOverUberRackObject obj)
			: base(obj)
		{
		}

		/// <summary>The class id names the shape, so the length is not needed to pick it.</summary>
		public static XOverUberRackObject CreateInstance(ushort classID, uint len, byte col, byte row, VirtualDevice vd)
		{
			return new XOverUberRackObject(classID, col, row, vd);
		}

		public override bool isSameClass(ushort classID)
		{
			return classID == ClassID;
		}

		/// <summary>
		/// The band (0 is the lowest) of one of the crossover's outputs, counted in rows from the
		/// crossover's own row: an AxB crossover gives each of its A inputs B/A bands.
		/// </summary>
		public int GetBand(int output)
		{
			string[] shape = ((UberRackTables.eObjTypes)ClassID).ToString().Substring("ObjClassXover".Length).Split('x');
			int bands = int.Parse(shape[1]) / int.Parse(shape[0]);
			return (output - Row) % bands;
		}

		public override UberRackObject.ObjectType Type
		{
			get { return UberRackObject.ObjectType.Crossover; }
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

using System;

using Foundation;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

using VALVAVEL.telvero.UberRack.Editors;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>A zone controller that sets a level (ZC1, ZC2, ZC6, ZC8).</summary>
	public class ZCLevelUberRackObject : UberRackObject
	{
		public ZCLevelUberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd)
		{
		}

		public ZCLevelUberRackObject(ZCLevelUberRackObject obj)
			: base(obj)
		{
		}

		/// <summary>The class id names the shape, so the length is not needed to pick it.</summary>
		public static ZCLevelUberRackObject CreateInstance(ushort classID, uint len, byte col, byte row, VirtualDevice vd)
		{
			return new ZCLevelUberRackObject(classID, col, row, vd);
		}

		/// <summary>The controller's level (its first state variable); its range is the span of steps the controller may set.</summary>
		public StateVariable levelVariable
		{
			get { return StateVariables[0]; }
		}

		/// <summary>The lowest and highest level the controller may set, as unit strings.</summary>
		public string minStringUnitValue
		{
			get { return levelVariable.UnitValueToUnitStringAttributed(levelVariable.UnitValues[Convert.ToInt32(levelVariable.Min)], levelVariable.UnitType, levelVariable.UnitStringFormat, true); }
		}

		public string maxStringUnitValue
		{
			get { return levelVariable.UnitValueToUnitStringAttributed(levelVariable.UnitValues[Convert.ToInt32(levelVariable.Max)], levelVariable.UnitType, levelVariable.UnitStringFormat, true); }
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

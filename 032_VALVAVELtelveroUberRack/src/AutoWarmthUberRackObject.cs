/*
 * Defines the rack object for class IDs 49, 50 and 162 to 167, one for each channel count from 1
 * to 8, with CreateInstance and len converting between the two. Every SV takes the same
 * access-rights byte, read from the node's ACDefaultsAttribute under one key, so there is no
 * per-SV list. Edit holds a single editor in _Form and replaces a normal form with a tablet form,
 * or the other way round, depending on the requested type.
 */
namespace VALVAVEL.telvero.UberRack
{
	using System;
	using System.Windows.Forms;
	using System.Xml.Serialization;

	using Foundation;
	using TELTANEX.VALRIBEX.Controls;
	using TELTANEX.VALRIBEX.Exceptions;
	using TELTANEX.VALRIBEX.Storage;
	using Utilities;

	public class AutoWarmthUberRackObject: UberRackObject {

		/// <summary>
		/// Consructor
		/// </summary>
		public AutoWarmthUberRackObject (ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd) {
				
		}
		/// <summary>
		/// Consructor
		/// </summary>
		/// <param name="obj">Object tobecome</param>
		public AutoWarmthUberRackObject (AutoWarmthUberRackObject obj)
			: base(obj) {
		}
		
		/// <summary>
		/// Have child revert to it's AC default values.
		/// </summary>
		public override void RevertToACDefaults ()
		{
			// Assigns rather than ORs, so each SV's previous rights are overwritten with the
			// single default byte.
			UberRackNode pNode = (UberRackNode) Node;
			for (ushort i = 0; i < StateVariables.Count; i++ )
			{
				StateVariables[i].AccessRights = pNode.ACDefaultsAttribute.GetAccessRights(0x07020000u);
			}
		}

		/// <summary>
		/// svid is ignored. Every SV gets the byte that RevertToACDefaults writes, so the two
		/// methods agree.
		/// </summary>
		public override byte GetDefaultAccessRights(ushort svid)
		{
			UberRackNode pNode = (UberRackNode) Node;
			return (pNode.ACDefaultsAttribute.GetAccessRights(0x07020000u));
		}
		
		/// <summary>
		/// Factory object to create an object of class AutoWarmthUberRackObject
		/// </summary>
		/// <returns></returns>
		public static AutoWarmthUberRackObject CreateInstance(uint len,
														byte col,
														byte row,
														VirtualDevice vd) {
			// Counts 1 and 2 map to 49 and 50, and counts 3 to 8 map to 162 to 167, so the IDs are
			// not one continuous range. Any other len returns null.
			switch (len)
			{
				case 1:
					return new AutoWarmthUberRackObject((ushort) 49, col, row, vd);
				case 2:
					return new AutoWarmthUberRackObject((ushort) 50, col, row, vd);
				case 3:
					return new AutoWarmthUberRackObject((ushort) 162, col, row, vd);
				case 4:
					return new AutoWarmthUberRackObject((ushort) 163, col, row, vd);
				case 5:
					return new AutoWarmthUberRackObject((ushort) 164, col, row, vd);
				case 6:
					return new AutoWarmthUberRackObject((ushort) 165, col, row, vd);
				case 7:
					return new AutoWarmthUberRackObject((ushort) 166, col, row, vd);
				case 8:
					return new AutoWarmthUberRackObject((ushort) 167, col, row, vd);
				default:
					return null;
			}
		}

		public override bool isSameClass(ushort classID) {
			// Accepts exactly the eight IDs that CreateInstance can produce.
			if ( classID == 49
				|| classID == 50
				|| classID == 162
				|| classID == 163
				|| classID == 164
				|| classID == 165
				|| classID == 166
				|| classID == 167 ) return true;
			return false;
		}

		/// <summary>
		/// Object type of this object
		/// </summary>
		public override ObjectType Type {
			get { return ObjectType.AutoWarmth; }
		}

		public override eObjectIcons ExplorerIcon{
			get { return eObjectIcons.icAutoWarmth;}
		}


		public override uint len {
			get {
				// Reverses the factory through the UberRackTables enum. A ClassID outside the
				// eight AutoWarmth members yields 0.
				switch ((UberRackTables.eObjTypes)ClassID)
				{
					case UberRackTables.eObjTypes.ObjClassAutoWarmth1:
						return 1;
					case UberRackTables.eObjTypes.ObjClassAutoWarmth2:
						return 2;
					case UberRackTables.eObjTypes.ObjClassAutoWarmth3:
						return 3;
					case UberRackTables.eObjTypes.ObjClassAutoWarmth4:
						return 4;
					case UberRackTables.eObjTypes.ObjClassAutoWarmth5:
						return 5;
					case UberRackTables.eObjTypes.ObjClassAutoWarmth6:
						return 6;
					case UberRackTables.eObjTypes.ObjClassAutoWarmth7:
						return 7;
					case UberRackTables.eObjTypes.ObjClassAutoWarmth8:
						return 8;
					default:
						return 0;
				}
			}
		}
		
		public override FormProxy Edit(FormTypes formType) {
			
			// An open form of the opposite kind is closed on its own thread through Invoke. A new
			// editor is created only when _Form is null.
			if ( formType == FormTypes.Tablet )
			{
				if ( _Form is VALVAVEL.telvero.UberRack.Editors.AutoWarmthNormal )
					_Form.Invoke(new VoidNoParameters(_Form.Close));
				if ( _Form == null ) 
				{
					_Form = new VALVAVEL.telvero.UberRack.Editors.AutoWarmthTablet(this);
				}
			}
			else
			{
				if ( _Form is VALVAVEL.telvero.UberRack.Editors.AutoWarmthTablet )
					_Form.Invoke(new VoidNoParameters(_Form.Close));
				if ( _Form == null ) 
				{
					_Form = new VALVAVEL.telvero.UberRack.Editors.AutoWarmthNormal(this);
				}
			}
			_Form.Closed += new EventHandler(this.Form_Closed);
			// FormsAvailable is 3 here, where the mixer and router objects pass 1 with only a
			// normal form.
			return new FormProxy(_Form, new FormId(Node.Address, VirtualDevice.Index, Address), new FormsAvailable((byte) 3), formType);
		}

	} // close AutoWarmthUberRackObject
} // close UberRack namespace

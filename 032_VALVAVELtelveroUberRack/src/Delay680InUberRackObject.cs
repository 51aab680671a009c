/*
 * Defines the rack object for class IDs 150 to 153, one for each channel count from 1 to 4, with
 * CreateInstance mapping count to ID and len mapping back. Access rights are uniform: every SV
 * gets the byte that the node's ACDefaultsAttribute returns for one fixed key. Edit keeps one
 * editor in _Form and switches between the tablet and normal delay forms.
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

	/// <summary>
	/// Summary description for Delay680InUberRackObject.
	/// </summary>
	public class Delay680InUberRackObject: UberRackObject {

		/// <summary>
		/// Consructor
		/// </summary>
		public Delay680InUberRackObject (ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd) {
				
		}
		/// <summary>
		/// Consructor
		/// </summary>
		/// <param name="obj">Object tobecome</param>
		public Delay680InUberRackObject (Delay680InUberRackObject obj)
			: base(obj) {
		}
		
		/// <summary>
		/// Have child revert to it's AC default values.
		/// </summary>
		public override void RevertToACDefaults ()
		{
			UberRackNode pNode = (UberRackNode) Node;
			for (ushort i = 0; i < StateVariables.Count; i++ )
			{
				// Overwrites each SV's rights with the single default byte instead of OR-ing, so
				// nothing earlier is kept.
				StateVariables[i].AccessRights = pNode.ACDefaultsAttribute.GetAccessRights(0x05000000u);
			}
		}

		public override byte GetDefaultAccessRights(ushort svid)
		{
			// Ignores svid and returns the same byte that RevertToACDefaults assigns to every SV.
			UberRackNode pNode = (UberRackNode) Node;
			return (pNode.ACDefaultsAttribute.GetAccessRights(0x05000000u));
		}

		/// <summary>
		/// Factory object to create an object of class Delay680InUberRackObject
		/// </summary>
		/// <returns></returns>
		public static Delay680InUberRackObject CreateInstance(uint len,
														byte col,
														byte row,
														VirtualDevice vd) {
			// The IDs are consecutive, so a count n gives 149 + n; for example, 3 gives 152. A len
			// outside 1 to 4 returns null.
			switch (len)
			{
				case 1:
					return new Delay680InUberRackObject((ushort) 150, col, row, vd);
				case 2:
					return new Delay680InUberRackObject((ushort) 151, col, row, vd);
				case 3:
					return new Delay680InUberRackObject((ushort) 152, col, row, vd);
				case 4:
					return new Delay680InUberRackObject((ushort) 153, col, row, vd);
				default:
					return null;
			}
		}

		public override bool isSameClass(ushort classID) {
			// Accepts exactly the IDs CreateInstance can return.
			if ( classID == 150
				|| classID == 151
				|| classID == 152
				|| classID == 153 ) return true;
			return false;
		}

		/// <summary>
		/// Object type of this object
		/// </summary>
		public override ObjectType Type {
			get { return ObjectType.InputDelay; }
		}

		public override eObjectIcons ExplorerIcon{
			get { return eObjectIcons.icInputDelay;}
		}


		public override uint len {
			get {
				// Maps ClassID back to a count of 1 to 4 through the UberRackTables enum. Any
				// other class yields 0.
				switch ((UberRackTables.eObjTypes)ClassID)
				{
					case UberRackTables.eObjTypes.ObjClass680InDelayMono:
						return 1;
					case UberRackTables.eObjTypes.ObjClass680InDelayStereo:
						return 2;
					case UberRackTables.eObjTypes.ObjClass680InDelayTri:
						return 3;
					case UberRackTables.eObjTypes.ObjClass680InDelayQuad:
						return 4;
					default:
						return 0;
				}
			}
		}
		
		public override FormProxy Edit(FormTypes formType) {
			
			// A form of the other kind is closed through Invoke before the null check decides
			// whether a new one is built.
			if ( formType == FormTypes.Tablet )
			{
				if ( _Form is VALVAVEL.telvero.UberRack.Editors.DelayNormal )
					_Form.Invoke(new VoidNoParameters(_Form.Close));
				if ( _Form == null ) 
				{
					_Form = new VALVAVEL.telvero.UberRack.Editors.DelayTablet(this);
				}
			}
			else
			{
				if ( _Form is VALVAVEL.telvero.UberRack.Editors.DelayTablet )
					_Form.Invoke(new VoidNoParameters(_Form.Close));
				if ( _Form == null ) 
				{
					_Form = new VALVAVEL.telvero.UberRack.Editors.DelayNormal(this);
				}
			}
			_Form.Closed += new EventHandler(this.Form_Closed);
			// The returned FormProxy carries the requested formType, with FormsAvailable set to 3.
			return new FormProxy(_Form, new FormId(Node.Address, VirtualDevice.Index, Address), new FormsAvailable((byte) 3), formType);
		}

	} // close Delay680InUberRackObject
} // close UberRack namespace

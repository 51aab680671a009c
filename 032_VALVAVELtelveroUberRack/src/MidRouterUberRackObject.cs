/*
 * Defines the rack object for class IDs 247 to 254, one for each channel count from 1 to 8, with
 * CreateInstance and len converting between count and ID. Access rights come from two SV lists in
 * ACDefaults under their own keys, with each list's byte read from the node's ACDefaultsAttribute.
 * Only a normal router editor is offered: Edit creates it once in _Form and reuses it afterwards.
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
	/// Summary description for the MidRouterUberRackObject.
	/// </summary>
	public class MidRouterUberRackObject: UberRackObject {

		/// <summary>
		/// Consructor
		/// </summary>
		public MidRouterUberRackObject (ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd) {
				
		}
		/// <summary>
		/// Consructor
		/// </summary>
		/// <param name="obj">Object tobecome</param>
		public MidRouterUberRackObject (MidRouterUberRackObject obj)
			: base(obj) {
		}
		
		/// <summary>
		/// Have child revert to it's AC default values.
		/// </summary>
		public override void RevertToACDefaults ()
		{
			// Writes rights only to SVs in the two lists, and other SVs keep their existing
			// rights. Because the code assigns instead of OR-ing, an SV present in both lists
			// keeps the second list's byte.
			UberRackNode pNode = (UberRackNode) Node;
			// Get Owner Set AC Defaults.
			foreach (ushort svIndx in ACDefaults.GetSVList(0x06020100u))
			{
				StateVariables[svIndx].AccessRights = pNode.ACDefaultsAttribute.GetAccessRights(0x06020100u);
			}

			foreach (ushort svIndx in ACDefaults.GetSVList(0x06020200u))
			{
				StateVariables[svIndx].AccessRights = pNode.ACDefaultsAttribute.GetAccessRights(0x06020200u);
			}
		}

		/// <summary>
		/// Scans the lists in order and returns the byte of the first list holding svid. If no list
		/// holds it, the result is 0.
		/// </summary>
		public override byte GetDefaultAccessRights(ushort svid)
		{
			UberRackNode pNode = (UberRackNode) Node;
			// Get Owner Set AC Defaults.
			foreach (ushort svIndx in ACDefaults.GetSVList(0x06020100u))
			{
				if ( svIndx == svid ) return pNode.ACDefaultsAttribute.GetAccessRights(0x06020100u);
			}

			foreach (ushort svIndx in ACDefaults.GetSVList(0x06020200u))
			{
				if ( svIndx == svid ) return pNode.ACDefaultsAttribute.GetAccessRights(0x06020200u);
			}
			return (byte) 0;
		}
		
		/// <summary>
		/// Factory object to create an object of class MidRouterUberRackObject
		/// </summary>
		/// <returns></returns>
		public static MidRouterUberRackObject CreateInstance(uint len,
														byte col,
														byte row,
														VirtualDevice vd) {
			// The IDs are consecutive, so a count n gives 246 + n; for example, 1 gives 247. Any
			// len outside 1 to 8 returns null.
			switch (len)
			{
				case 1:
					return new MidRouterUberRackObject((ushort) 247, col, row, vd);
				case 2:
					return new MidRouterUberRackObject((ushort) 248, col, row, vd);
				case 3:
					return new MidRouterUberRackObject((ushort) 249, col, row, vd);
				case 4:
					return new MidRouterUberRackObject((ushort) 250, col, row, vd);
				case 5:
					return new MidRouterUberRackObject((ushort) 251, col, row, vd);
				case 6:
					return new MidRouterUberRackObject((ushort) 252, col, row, vd);
				case 7:
					return new MidRouterUberRackObject((ushort) 253, col, row, vd);
				case 8:
					return new MidRouterUberRackObject((ushort) 254, col, row, vd);
				default:
					return null;
			}
		}

		public override bool isSameClass(ushort classID) {
			// Accepts exactly the eight IDs that CreateInstance can produce.
			if ( classID == 247
				|| classID == 248
				|| classID == 249
				|| classID == 250
				|| classID == 251
				|| classID == 252
				|| classID == 253
				|| classID == 254 ) return true;
			return false;
		}

		/// <summary>
		/// Object type of this object
		/// </summary>
		public override ObjectType Type {
			get { return ObjectType.MidRouter; }
		}

		public override eObjectIcons ExplorerIcon{
			get { return eObjectIcons.icMidRouter;}
		}


		public override uint len {
			get {
				// Maps ClassID back to a count of 1 to 8 through the UberRackTables enum. Any
				// other class yields 0.
				switch ((UberRackTables.eObjTypes)ClassID)
				{
					case UberRackTables.eObjTypes.ObjClassMidRouterMono:
						return 1;
					case UberRackTables.eObjTypes.ObjClassMidRouterStereo:
						return 2;
					case UberRackTables.eObjTypes.ObjClassMidRoutertri:
						return 3;
					case UberRackTables.eObjTypes.ObjClassMidRouterQuad:
						return 4;
					case UberRackTables.eObjTypes.ObjClassMidRouterPent:
						return 5;
					case UberRackTables.eObjTypes.ObjClassMidRouterSix:
						return 6;
					case UberRackTables.eObjTypes.ObjClassMidRouterSept:
						return 7;
					case UberRackTables.eObjTypes.ObjClassMidRouterOct:
						return 8;
					default:
						return 0;
				}
			}
		}

		public override FormProxy Edit(FormTypes formType) {
			
			// formType plays no part. The form and its Closed handler are set up only when _Form
			// is null, so the handler is not attached twice.
			if ( _Form == null )
			{
				_Form = new VALVAVEL.telvero.UberRack.Editors.MidRouteNormal(this);
				_Form.Closed += new EventHandler(this.Form_Closed);
			}
			
			// Always reports a normal form with FormsAvailable 1, whatever type the caller
			// requested.
			return new FormProxy(_Form, new FormId(Node.Address, VirtualDevice.Index, Address), new FormsAvailable((byte) 1), FormTypes.Normal);
		}
	} // close MidRouterUberRackObject
} // close UberRack namespace

/*
 * Defines the rack object for class IDs 154 to 161, one for each channel count from 1 to 8.
 * CreateInstance turns a count into an ID and len turns it back. Access rights come from two keyed
 * SV lists in ACDefaults, and each listed SV receives its list's rights byte from the node's
 * ACDefaultsAttribute. Edit offers only the normal mixer form, whatever type is requested.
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
	/// Summary description for the MidMixerUberRackObject.
	/// </summary>
	public class MidMixerUberRackObject: UberRackObject {

		/// <summary>
		/// Consructor
		/// </summary>
		public MidMixerUberRackObject (ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd) {
				
		}
		/// <summary>
		/// Consructor
		/// </summary>
		/// <param name="obj">Object tobecome</param>
		public MidMixerUberRackObject (MidMixerUberRackObject obj)
			: base(obj) {
		}
		
		/// <summary>
		/// Have child revert to it's AC default values.
		/// </summary>
		public override void RevertToACDefaults ()
		{
			// Only SVs named in the two lists are touched, and SVs in neither list keep their
			// current rights. The assignment uses = rather than |=, so an SV in both lists ends
			// with the second list's byte.
			UberRackNode pNode = (UberRackNode) Node;
			// Get Owner Set AC Defaults.
			foreach (ushort svIndx in ACDefaults.GetSVList(0x06010100u))
			{
				StateVariables[svIndx].AccessRights = pNode.ACDefaultsAttribute.GetAccessRights(0x06010100u);
			}

			foreach (ushort svIndx in ACDefaults.GetSVList(0x06010200u))
			{
				StateVariables[svIndx].AccessRights = pNode.ACDefaultsAttribute.GetAccessRights(0x06010200u);
			}
		}

		/// <summary>
		/// Returns the rights byte of the first list that contains svid. An SV that is in neither
		/// list gets 0.
		/// </summary>
		public override byte GetDefaultAccessRights(ushort svid)
		{
			UberRackNode pNode = (UberRackNode) Node;
			// Get Owner Set AC Defaults.
			foreach (ushort svIndx in ACDefaults.GetSVList(0x06010100u))
			{
				if ( svIndx == svid ) return pNode.ACDefaultsAttribute.GetAccessRights(0x06010100u);
			}

			foreach (ushort svIndx in ACDefaults.GetSVList(0x06010200u))
			{
				if ( svIndx == svid ) return pNode.ACDefaultsAttribute.GetAccessRights(0x06010200u);
			}
			return (byte) 0;
		}
		
		/// <summary>
		/// Factory object to create an object of class MidMixerUberRackObject
		/// </summary>
		/// <returns></returns>
		public static MidMixerUberRackObject CreateInstance(uint len,
														byte col,
														byte row,
														VirtualDevice vd) {
			// The IDs run consecutively, so a count n maps to 153 + n; for example, 8 gives 161. A
			// len outside 1 to 8 returns null.
			switch (len)
			{
				case 1:
					return new MidMixerUberRackObject((ushort) 154, col, row, vd);
				case 2:
					return new MidMixerUberRackObject((ushort) 155, col, row, vd);
				case 3:
					return new MidMixerUberRackObject((ushort) 156, col, row, vd);
				case 4:
					return new MidMixerUberRackObject((ushort) 157, col, row, vd);
				case 5:
					return new MidMixerUberRackObject((ushort) 158, col, row, vd);
				case 6:
					return new MidMixerUberRackObject((ushort) 159, col, row, vd);
				case 7:
					return new MidMixerUberRackObject((ushort) 160, col, row, vd);
				case 8:
					return new MidMixerUberRackObject((ushort) 161, col, row, vd);
				default:
					return null;
			}
		}

		public override bool isSameClass(ushort classID) {
			// Accepts exactly the eight IDs that CreateInstance can produce.
			if ( classID == 154
				|| classID == 155
				|| classID == 156
				|| classID == 157
				|| classID == 158
				|| classID == 159
				|| classID == 160
				|| classID == 161 ) return true;
			return false;
		}

		/// <summary>
		/// Object type of this object
		/// </summary>
		public override ObjectType Type {
			get { return ObjectType.MidMixer; }
		}

		public override eObjectIcons ExplorerIcon{
			get { return eObjectIcons.icMidMixer;}
		}


		public override uint len {
			get {
				// Reverses the factory through the UberRackTables enum. Any ClassID outside the
				// eight MidMixer members gives 0.
				switch ((UberRackTables.eObjTypes)ClassID)
				{
					case UberRackTables.eObjTypes.ObjClassMidMixerMono:
						return 1;
					case UberRackTables.eObjTypes.ObjClassMidMixerStereo:
						return 2;
					case UberRackTables.eObjTypes.ObjClassMidMixerTri:
						return 3;
					case UberRackTables.eObjTypes.ObjClassMidMixerQuad:
						return 4;
					case UberRackTables.eObjTypes.ObjClassMidMixerPent:
						return 5;
					case UberRackTables.eObjTypes.ObjClassMidMixerSix:
						return 6;
					case UberRackTables.eObjTypes.ObjClassMidMixerSept:
						return 7;
					case UberRackTables.eObjTypes.ObjClassMidMixerOct:
						return 8;
					default:
						return 0;
				}
			}
		}

		public override FormProxy Edit(FormTypes formType) {
			
			// formType is ignored. The normal editor is created once, and the Closed handler is
			// attached only at that moment, so repeated calls reuse the open form.
			if ( _Form == null )
			{
				_Form = new VALVAVEL.telvero.UberRack.Editors.MidMixNormal(this);
				_Form.Closed += new EventHandler(this.Form_Closed);
			}
			
			// Always reports FormTypes.Normal with FormsAvailable 1, so callers receive the normal
			// form even when they ask for a tablet.
			return new FormProxy(_Form, new FormId(Node.Address, VirtualDevice.Index, Address), new FormsAvailable((byte) 1), FormTypes.Normal);
		}
	} // close MidMixerUberRackObject
} // close UberRack namespace

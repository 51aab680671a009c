/*
 * Defines the rack object for class IDs 23, 24, 146 and 147, with a channel count of 1 to 4 mapped
 * to a class ID by CreateInstance and mapped back by len. Access rights come from the owning
 * UberRackNode's ACDefaultsAttribute: three keyed SV lists each contribute a rights byte, and the
 * bytes are OR-ed together per SV. ValidateSVs links SV 5 and SV 6 so that the end value never
 * rises above the start value. Edit keeps a single editor in _Form and swaps between tablet and
 * normal forms. The buddy tables group SV 0 as lead with thirteen low/middle/hi triples.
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
	/// Summary description for the AFB12UberRackObject.
	/// </summary>
	public class AFB12UberRackObject: UberRackObject {

		/// <summary>
		/// Consructor
		/// </summary>
		public AFB12UberRackObject (ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd) {
				
		}
		/// <summary>
		/// Consructor
		/// </summary>
		/// <param name="obj">Object tobecome</param>
		public AFB12UberRackObject (AFB12UberRackObject obj)
			: base(obj) {
		}
		
		/// <summary>
		/// Have child revert to it's AC default values.
		/// </summary>
		public override void RevertToACDefaults ()
		{
			// Rights are rebuilt from scratch, with no SV left holding its old rights.
			UberRackNode pNode = (UberRackNode) Node;
			ushort	svId;
			ushort	theSV;
			for ( svId = 0; svId < StateVariables.Count; svId++ )
			{
				// Clearing first is required because the loops below use |=. Without it, rights
				// left over from earlier settings would survive the revert.
				StateVariables[svId].AccessRights = (byte) 0;
			}

			
			// Get Owner Set AC Defaults.
			for (int indx = 0; indx < ACDefaults.GetSVList(0x04010100u).Length; indx++ )
			{
				// GetSVList is called again for both the bound and the element on each pass. Each
				// listed id indexes StateVariables directly, so it must be below
				// StateVariables.Count.
				theSV = ACDefaults.GetSVList(0x04010100u)[indx];
				StateVariables[theSV].AccessRights |= pNode.ACDefaultsAttribute.GetAccessRights(0x04010100u);
			}
			

			foreach (ushort svIndx in ACDefaults.GetSVList(0x04010200u))
			{
				StateVariables[svIndx].AccessRights |= pNode.ACDefaultsAttribute.GetAccessRights(0x04010200u);
			}

			foreach (ushort svIndx in ACDefaults.GetSVList(0x04010300u))
			{
				StateVariables[svIndx].AccessRights |= pNode.ACDefaultsAttribute.GetAccessRights(0x04010300u);
			}
		}

		/// <summary>
		/// Gives the same result for one SV as RevertToACDefaults gives it. The byte is the OR of
		/// the rights of every list that contains svid, or 0 if no list does. For example, if svid
		/// is in the first and third lists with rights 0x01 and 0x04, the result is 0x05.
		/// </summary>
		public override byte GetDefaultAccessRights(ushort svid)
		{
			UberRackNode pNode = (UberRackNode) Node;
			byte	ar = (byte) 0;

			// Get Owner Set AC Defaults.
			foreach (ushort svIndx in ACDefaults.GetSVList(0x04010100u))
			{
				if ( svIndx == svid )
				{
					ar |=  pNode.ACDefaultsAttribute.GetAccessRights(0x04010100u);
				}
			}

			foreach (ushort svIndx in ACDefaults.GetSVList(0x04010200u))
			{
				if ( svIndx == svid )
				{
					ar |=  pNode.ACDefaultsAttribute.GetAccessRights(0x04010200u);
				}
			}

			foreach (ushort svIndx in ACDefaults.GetSVList(0x04010300u))
			{
				if ( svIndx == svid )
				{
					ar |=  pNode.ACDefaultsAttribute.GetAccessRights(0x04010300u);
				}
			}
			return ar;
		}


		/// <summary>
		/// Factory object to create an object of class AFB12UberRackObject
		/// </summary>
		/// <returns></returns>
		public static AFB12UberRackObject CreateInstance(uint len,
														byte col,
														byte row,
														VirtualDevice vd) {
			// Channel count 1 to 4 selects the class ID. Any other len returns null, so callers
			// must check the result.
			switch (len)
			{
				case 1:
					return new AFB12UberRackObject((ushort) 23, col, row, vd);
				case 2:
					return new AFB12UberRackObject((ushort) 24, col, row, vd);
				case 3:
					return new AFB12UberRackObject((ushort) 146, col, row, vd);
				case 4:
					return new AFB12UberRackObject((ushort) 147, col, row, vd);
				default:
					return null;
			}
		}

		public override bool isSameClass(ushort classID) {
			// Accepts exactly the four IDs that CreateInstance can produce.
			if ( classID == 23
				|| classID == 24
				|| classID == 146
				|| classID == 147 ) return true;
			return false;
		}

		/// <summary>
		/// Object type of this object
		/// </summary>
		public override ObjectType Type {
			get { return ObjectType.AFS; }
		}

		public override eObjectIcons ExplorerIcon{
			get { return eObjectIcons.icAFS;}
		}


		public override uint len {
			get {
				// Reverses the factory through the UberRackTables enum. Any ClassID outside the
				// four AFB12 members gives 0.
				switch ((UberRackTables.eObjTypes)ClassID)
				{
					case UberRackTables.eObjTypes.ObjClassIIAFB12Mono:
						return 1;
					case UberRackTables.eObjTypes.ObjClassIIAFB12Stereo:
						return 2;
					case UberRackTables.eObjTypes.ObjClassIIAFB12Tri:
						return 3;
					case UberRackTables.eObjTypes.ObjClassIIAFB12Quad:
						return 4;
					default:
						return 0;
				}
			}
		}
		
		/// <summary>
		/// SV 6 is treated as the end value and SV 5 as the start value, compared in unit terms.
		/// Validation is suspended for the whole method so the direct write to EndFreqSv.Value
		/// below is not itself validated. There is no early return between the suspend and the
		/// restore.
		/// </summary>
		public override object ValidateSVs(object val, StateVariable sv)
		{

			object theVal = val;
			SuspendSVValidation();
			UberRackSV	EndFreqSv = (UberRackSV) StateVariables[(ushort) 6];
			UberRackSV	StartFreqSv = (UberRackSV) StateVariables[(ushort) 5];

			if (sv == EndFreqSv)
			{
				double proposedEnd = sv.ValueToUnitValue(val);
				double startFreq = StartFreqSv.UnitValue;

				// Clamps the end to the start. For example, with a start of 1000 and a proposed
				// end of 1200, the end stored is 1000 converted back to a raw value. A proposed
				// end of 800 passes unchanged.
				if ( proposedEnd > startFreq ) theVal = EndFreqSv.UnitValueToValue(startFreq);

			}
			else if (sv == StartFreqSv)
			{
				double proposedStart = sv.ValueToUnitValue(val);
				double endFreq = EndFreqSv.UnitValue;

				// When the node is offline, a new start pulls the end down to match and listeners
				// are notified. When it is online, the end is left alone. In both cases the
				// proposed start is returned unchanged.
				if ( ! Node.Online )
				{
					if ( endFreq > proposedStart )
					{
						// For example, with an end of 5000 and a proposed start of 4000, the end
						// becomes 4000.
						EndFreqSv.Value = EndFreqSv.UnitValueToValue(proposedStart);
						EndFreqSv.FireChangeNotification(this, eSvChangeType.Change);
					}
				}
			}
			RestoreSVValidation();
			return theVal;
		}

		public override FormProxy Edit(FormTypes formType) {
			
			// Only one editor lives in _Form. An open form of the other kind is closed through
			// Invoke so the close runs on that form's thread. A new form is then made only if
			// _Form is null.
			if ( formType == FormTypes.Tablet )
			{
				if ( _Form is VALVAVEL.telvero.UberRack.Editors.AFSNormal )
					_Form.Invoke(new VoidNoParameters(_Form.Close));
				if ( _Form == null ) 
				{
					_Form = new VALVAVEL.telvero.UberRack.Editors.AFSTablet(this);
				}
			}
			else
			{
				if ( _Form is VALVAVEL.telvero.UberRack.Editors.AFSTablet )
					_Form.Invoke(new VoidNoParameters(_Form.Close));
				if ( _Form == null ) 
				{
					_Form = new VALVAVEL.telvero.UberRack.Editors.AFSNormal(this);
				}
			}
			_Form.Closed += new EventHandler(this.Form_Closed);
			// The FormId is built from node address, virtual device index and object address,
			// which identifies this object's editor.
			return new FormProxy(_Form, new FormId(Node.Address, VirtualDevice.Index, Address), new FormsAvailable((byte) 3), formType);
		}

		protected override void InitializeBuddyList()
		{
			// List 0 holds only SV 0. Each list k from 1 to 13 holds SV 0 plus the three SVs
			// starting at 11 + 3(k-1); for example, list 5 is 0, 23, 24, 25.
			_svBuddyLists = new int[14][];
			//W.A. SV
			_svBuddyLists[0] = new int[] {0};
			// Block 1
			_svBuddyLists[1] = new int[] {0,11,12,13};
			// Block 2
			_svBuddyLists[2] = new int[] {0,14,15,16};
			// Block 3
			_svBuddyLists[3] = new int[] {0,17,18,19};
			// Block 4
			_svBuddyLists[4] = new int[] {0,20,21,22};
			// Block 5
			_svBuddyLists[5] = new int[] {0,23,24,25};
			// Block 6
			_svBuddyLists[6] = new int[] {0,26,27,28};
			// Block 7
			_svBuddyLists[7] = new int[] {0,29,30,31};
			// Block 8
			_svBuddyLists[8] = new int[] {0,32,33,34};
			// Block 9
			_svBuddyLists[9] = new int[] {0,35,36,37};
			// Block 10
			_svBuddyLists[10] = new int[] {0, 38,39,40};
			// Block 11
			_svBuddyLists[11] = new int[] {0, 41,42,43};
			// Block 12
			_svBuddyLists[12] = new int[] {0, 44,45,46};
			// Block 13
			_svBuddyLists[13] = new int[] {0, 47,48,49};
		}

		public override BuddyProcessingGroups BuddyProcessingGroup
		{
			get
			{
				return BuddyProcessingGroups.L;
			}
		}

		/// <summary>
		/// Follows the triples in InitializeBuddyList. SV 0 is the lead, the first SV of each
		/// triple is Low, the second is Middle and the third is Hi. For example, 38 gives (38-11) %
		/// 3 = 0, which is Low. SVs 1 to 10 and anything above 49 fall to Qual.
		/// </summary>
		public override BuddyType GetBuddyType(ushort svId)
		{
			switch (svId)
			{
				case 0:
					return BuddyType.Lead;
				case 11:
				case 14:
				case 17:
				case 20:
				case 23:
				case 26:
				case 29:
				case 32:
				case 35:
				case 38:
				case 41:
				case 44:
				case 47:
					return BuddyType.Low;
				case 12:
				case 15:
				case 18:
				case 21:
				case 24:
				case 27:
				case 30:
				case 33:
				case 36:
				case 39:
				case 42:
				case 45:
				case 48:
					return BuddyType.Middle;
				case 13:
				case 16:
				case 19:
				case 22:
				case 25:
				case 28:
				case 31:
				case 34:
				case 37:
				case 40:
				case 43:
				case 46:
				case 49:
					return BuddyType.Hi;
				default:
					return BuddyType.Qual;
			}
		}
	} // close AFB12UberRackObject
} // close UberRack namespace

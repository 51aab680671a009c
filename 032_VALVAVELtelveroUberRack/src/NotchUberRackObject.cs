/*
 * Supplies the rack object for a notch filter block with one to four channels. RevertToACDefaults
 * first clears every variable's access rights and then adds back the rights for six default
 * control ids: gain, frequency, depth, Q, attack and release. GetDefaultAccessRights works out the
 * same mask for a single variable, so the two must use the same list of ids. The channel count is
 * carried in the class ID. CreateInstance, len and isSameClass agree on four IDs. The buddy lists
 * and GetBuddyType split variables 2 to 19 into six triples, each with a range, a high gain and a
 * low gain.
 */
using VALVAVEL.telvero.UberRack.Editors;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using System;

namespace VALVAVEL.telvero.UberRack
{
	public class NotchUberRackObject : UberRackObject
	{
		#region Constructors
		public NotchUberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd)
		{
		}

		public NotchUberRackObject(NotchUberRackObject obj)
			: base(obj)
		{
		}

		#endregion
		/// <summary>
		/// Revert back to manufacturing default
		/// </summary>
		public override void RevertToACDefaults()
		{

			// The cast assumes the owning node is an UberRackNode, because its ACDefaultsAttribute
			// provides the rights mask for each control id.
			UberRackNode node = (UberRackNode)this.Node;

			//Clear AccessRights
			foreach (StateVariable sv in StateVariables.Collection)
				sv.AccessRights = (byte)SvAccess.None;

			//Gain
			foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDIINotchGainDSP))
				StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDIINotchGainDSP);//Add access Rights

			//Frequency
			foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDIINotchFreqDSP))
				StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDIINotchFreqDSP);//Add access Rights

			//Depth
			foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDIINotchDepthDSP))
				StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDIINotchDepthDSP);//Add access Rights

			//Q
			foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDIINotchQDSP))
				StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDIINotchQDSP);//Add access Rights

			//Attack
			foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDIINotchAttackDSP))
				StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDIINotchAttackDSP);//Add access Rights

			//Release
			foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDIINotchReleaseDSP))
				StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDIINotchReleaseDSP);//Add access Rights

		}
		/// <summary>
		/// Returns the mask RevertToACDefaults would leave on one variable by OR-ing the mask of
		/// every list that contains svid. An id in no list gets None.
		/// </summary>
		public override byte GetDefaultAccessRights(UInt16 svid)
		{
			UberRackNode node = (UberRackNode)this.Node;
			byte rval = (byte)SvAccess.None;

			//Gain
			foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDIINotchGainDSP))
				if (id == svid)
					rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDIINotchGainDSP);//Add access Rights

			//Frequency
			foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDIINotchFreqDSP))
				if (id == svid)
					rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDIINotchFreqDSP);//Add access Rights
			//Depth
			foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDIINotchDepthDSP))
				if (id == svid)
					rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDIINotchDepthDSP);//Add access Rights

			//Q
			foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDIINotchQDSP))
				if (id == svid)
					rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDIINotchQDSP);//Add access Rights

			//Attack
			foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDIINotchAttackDSP))
				if (id == svid)
					rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDIINotchAttackDSP);//Add access Rights

			//Release
			foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDIINotchReleaseDSP))
				if (id == svid)
					rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDIINotchReleaseDSP);//Add access Rights
			return rval;

		}
		/// <summary>
		/// Maps channel counts 1 to 4 to the notch class IDs, for example 3 to ObjClassIINotchTri.
		/// Any other count gives null.
		/// </summary>
		public static NotchUberRackObject CreateInstance(uint len, byte col, byte row, VirtualDevice vd)
		{
			switch (len)
			{
				case 1:
					return new NotchUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassIINotchMono, col, row, vd);
				case 2:
					return new NotchUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassIINotchStereo, col, row, vd);
				case 3:
					return new NotchUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassIINotchTri, col, row, vd);
				case 4:
					return new NotchUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassIINotchQuad, col, row, vd);
				default:
					return null;
			}
		}

		/// <summary>
		/// True only for the four notch class IDs that CreateInstance can produce.
		/// </summary>
		public override bool isSameClass(UInt16 classID)
		{
			if (classID == (ushort)UberRackTables.eObjTypes.ObjClassIINotchMono ||
				classID == (ushort)UberRackTables.eObjTypes.ObjClassIINotchStereo ||
				classID == (ushort)UberRackTables.eObjTypes.ObjClassIINotchTri ||
				classID == (ushort)UberRackTables.eObjTypes.ObjClassIINotchQuad)
			{
				return true;
			}
			return false;
		}

		public override UberRackObject.ObjectType Type
		{
			get { return (UberRackObject.ObjectType.Notch); }
		}

		public override Foundation.eObjectIcons ExplorerIcon
		{
			get { return Foundation.eObjectIcons.NotchMonoIcon; }
		}

		/// <summary>
		/// The reverse of CreateInstance. An unrecognised class ID gives 0.
		/// </summary>
		public override uint len
		{
			get
			{
				switch ((UberRackTables.eObjTypes)this.ClassID)
				{
					case UberRackTables.eObjTypes.ObjClassIINotchMono:
						return 1;
					case UberRackTables.eObjTypes.ObjClassIINotchStereo:
						return 2;
					case UberRackTables.eObjTypes.ObjClassIINotchTri:
						return 3;
					case UberRackTables.eObjTypes.ObjClassIINotchQuad:
						return 4;
					default:
						return 0;
				}
			}
		}
		/// <summary>
		/// Closes an open editor of the other kind on its own thread through Invoke. A new editor
		/// of the requested kind is created only when _Form is null afterwards. The returned proxy
		/// identifies the form by node, virtual device and object address.
		/// </summary>
		public override Utilities.FormProxy Edit(Foundation.FormTypes formType)
		{
			if (formType == Foundation.FormTypes.TabletForm)
			{
				// Switch editors
				if (this._Form is NotchNormal)
					this._Form.Invoke(new VoidNoParameters(this._Form.Close));

				// Create if it doesn't already exist
				if (this._Form == null)
					this._Form = new NotchTablet(this);
			}
			else
			{
				// Switch editors
				if (this._Form is NotchTablet)
					this._Form.Invoke(new VoidNoParameters(this._Form.Close));

				// Create if it doesn't already exist
				if (this._Form == null)
					this._Form = new NotchNormal(this);
			}

			// A Closed handler is attached on every call, including when the form is reused.
			this._Form.Closed += new EventHandler(this.Form_Closed);

			return new Utilities.FormProxy(this._Form, new Utilities.FormId(this.Node.Address, this.VirtualDevice.Index, this.Address), new Utilities.FormsAvailable(3), formType);
		}

		protected override void InitializeBuddyList()
		{
			// Entry 0 contains only variable 0. Each later entry is variable 0 plus one triple
			// starting at 2, 5, 8, 11, 14 or 17. Variable 1 is in no list.
			_svBuddyLists = new int[][]{
				new int[]{0},//Zero element return
				new int[]{0,2,3,4},
				new int[]{0,5,6,7},
				new int[]{0,8,9,10},
				new int[]{0,11,12,13},
				new int[]{0,14,15,16},
				new int[]{0,17,18,19}
			};
		}
		public override BuddyProcessingGroups BuddyProcessingGroup
		{
			get { return BuddyProcessingGroups.Notch; }
		}
		/// <summary>
		/// Inside each triple, the first id gets Range, the second CalculateHighGain and the third
		/// CalculateLowGain. For example, 11, 12 and 13 map to those three types. Variable 0 gets
		/// Self.
		/// </summary>
		public override BuddyType GetBuddyType(ushort svId)
		{
			switch (svId)
			{
				case 0:
					return BuddyType.Self;

				case 2:
				case 5:
				case 8:
				case 11:
				case 14:
				case 17:
					return BuddyType.Range;

				case 3:
				case 6:
				case 9:
				case 12:
				case 15:
				case 18:
					return BuddyType.CalculateHighGain;

				case 4:
				case 7:
				case 10:
				case 13:
				case 16:
				case 19:
					return BuddyType.CalculateLowGain;

				default:
					return BuddyType.NoChange;
			}
		}
	}
}

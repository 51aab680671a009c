/*
 * Enforces the rules for an automatic gain control block in a rack: default access rights, a
 * factory keyed on channel count, cross-checks between related gain settings, editor selection and
 * buddy groups. RevertToACDefaults and GetDefaultAccessRights make the same choice of
 * default-rights lists from the block's Column. RevertToACDefaults writes those rights onto every
 * state variable. GetDefaultAccessRights works out the same mask for a single id. ValidateSVs runs
 * when one of the threshold, ratio, top margin, max gain or makeup variables is set. It reads the
 * other four so that the proposed value stays consistent with them.
 */
using VALVAVEL.telvero.UberRack.Editors;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using System;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// The channel count is carried only by the class ID. CreateInstance, len and isSameClass all
	/// work from the same eight AGC class IDs.
	/// </summary>
	public class AGCUberRackObject : UberRackObject
	{
		#region Constructors
		public AGCUberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd)
		{
		}

		public AGCUberRackObject(AGCUberRackObject obj)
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
			// supplies the rights mask for each control id.
			UberRackNode node = (UberRackNode)this.Node;

			// Column picks which pair of default control ids applies: the two zone groups share
			// one pair, CompressWhileGate has its own pair, and every other column uses the
			// start/end group pair.
			if (Column == (byte)ElementGroupIndices.ZoneActivateGroup || Column == (byte)ElementGroupIndices.ZoneStatusGroup)
			{
				//Clear AccessRights
				for (UInt16 i = 0; i < StateVariables.Count; i++)
					StateVariables[i].AccessRights = (byte)SvAccess.None;

				// Rights are OR-ed onto a cleared state, so a variable listed under both ids gets
				// the union of both masks, and a variable in neither list stays at None.
				foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDAGCTeloDSP))
					StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDAGCTeloDSP);//Add access Rights

				foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDAGCMicrocompDSP))
					StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDAGCMicrocompDSP);//Add access Rights
			}
			else if (Column == (byte)ElementGroupIndices.CompressWhileGate)
			{
				//Clear AccessRights
				for (UInt16 i = 0; i < StateVariables.Count; i++)
					StateVariables[i].AccessRights = (byte)SvAccess.None;

				foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDAGCOptionsGateCompExpDSP))
					StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDAGCOptionsGateCompExpDSP);//Add access Rights

				foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDAGCOptionsGateExpSidechainInternalDSP))
					StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDAGCOptionsGateExpSidechainInternalDSP);//Add access Rights
			}
			else
			{
				// This fallback branch covers every column not matched above, including any column
				// number outside the named groups.
				for (UInt16 i = 0; i < StateVariables.Count; i++)
					StateVariables[i].AccessRights = (byte)SvAccess.None;

				foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDAGCStartGroupDSP))
					StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDAGCStartGroupDSP);//Add access Rights

				foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDAGCEndGroupDSP))
					StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDAGCEndGroupDSP);//Add access Rights				

			}
		}
		/// <summary>
		/// Returns the mask RevertToACDefaults would leave on one variable, using the same Column
		/// choice and the same id lists, so the two methods must change together. An id in no list
		/// gets None.
		/// </summary>
		public override byte GetDefaultAccessRights(UInt16 svid)
		{
			UberRackNode node = (UberRackNode)this.Node;
			byte rval = (byte)SvAccess.None;

			if (Column == (byte)ElementGroupIndices.ZoneActivateGroup || Column == (byte)ElementGroupIndices.ZoneStatusGroup)
			{

				// The inner if is checked for every list entry, so a duplicate id in a list just
				// OR-s the same mask again, which has no further effect.
				foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDAGCTeloDSP))
					if (id == svid)
						rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDAGCTeloDSP);//Add access Rights

				foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDAGCMicrocompDSP))
					if (id == svid)
						rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDAGCMicrocompDSP);//Add access Rights
			}
			else if (Column == (byte)ElementGroupIndices.CompressWhileGate)
			{
				foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDAGCOptionsGateCompExpDSP))
					if (id == svid)
						rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDAGCOptionsGateCompExpDSP);//Add access Rights

				foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDAGCOptionsGateExpSidechainInternalDSP))
					if (id == svid)
						rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDAGCOptionsGateExpSidechainInternalDSP);//Add access Rights
			}
			else
			{
				foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDAGCStartGroupDSP))
					if (id == svid)
						rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDAGCStartGroupDSP);//Add access Rights

				foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDAGCEndGroupDSP))
					if (id == svid)
						rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDAGCEndGroupDSP);//Add access Rights	
			}

			return rval;

		}
		/// <summary>
		/// Maps a channel count to the matching AGC class ID. For example, len 2 gives
		/// ObjClassAGCStereo, and the len property maps it back to 2.
		/// </summary>
		public static AGCUberRackObject CreateInstance(uint len, byte col, byte row, VirtualDevice vd)
		{
			switch (len)
			{
				case 1:
					return new AGCUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassAGCMono, col, row, vd);
				case 2:
					return new AGCUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassAGCStereo, col, row, vd);
				case 3:
					return new AGCUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassAGCTri, col, row, vd);
				case 4:
					return new AGCUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassAGCQuad, col, row, vd);
				case 5:
					return new AGCUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassAGCPent, col, row, vd);
				case 6:
					return new AGCUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassAGCSix, col, row, vd);
				case 7:
					return new AGCUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassAGCSept, col, row, vd);
				case 8:
					return new AGCUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassAGCOct, col, row, vd);
				// Any count outside 1 to 8 gives null, so callers must check the result.
				default:
					return null;
			}
		}

		/// <summary>
		/// Returns the raw value to store for sv. That is val unchanged when no rule applies, or a
		/// clamped raw value when one does. The clamping is done in unit values and converted back
		/// through the variable's own scaling.
		/// </summary>
		public override object ValidateSVs(object val, StateVariable sv)
		{
			object rVal = val;

			// Validation stays suspended until the matching restore at the end. This covers the
			// direct write to output made below while offline.
			SuspendSVValidation();

			// The indexes come from the AGC id constants; these five variables are the only ones
			// this method handles.
			UberRackSV attTop = (UberRackSV)StateVariables[(ushort)AGC.SvIdTidTopMargin];
			UberRackSV comp =   (UberRackSV)StateVariables[(ushort)AGC.SvIdTidRatio];
			UberRackSV th =     (UberRackSV)StateVariables[(ushort)AGC.SvIdTidThreshold];
			UberRackSV max =    (UberRackSV)StateVariables[(ushort)AGC.SvIdTidMaxGain];
			UberRackSV output = (UberRackSV)StateVariables[(ushort)AGC.SvIdTidMakeup];


			if (sv == attTop)
			{
				// Rule: top margin + max gain + ratio must not exceed the threshold. For example,
				// threshold -20, max 10 and ratio 3 give an allowed margin of -33, so a proposed
				// -30 is stored as -33. A lower value passes unchanged.
				double attTopVal = sv.ValueToUnitValue(val);
				double allowedAttTop = th.UnitValue - max.UnitValue - comp.UnitValue;

				if (attTopVal > allowedAttTop) rVal = sv.UnitValueToValue(allowedAttTop);
			}
			else if (sv == comp)
			{
				double compVal=sv.ValueToUnitValue(val);
				// Same rule solved for the ratio. For example, threshold -20, max 10 and margin
				// -40 allow a ratio of up to 10.
				double allowedComp=th.UnitValue-max.UnitValue-attTop.UnitValue;
				if(compVal>allowedComp) rVal=sv.UnitValueToValue(allowedComp);
			} 
			else if (sv == th)
			{
				double thVal = sv.ValueToUnitValue(val);

				// The threshold has a lower bound of margin + ratio + max and an upper bound of
				// -max. For example, margin -40, ratio 2 and max 10 give a range of -28 to -10, so
				// a proposed -50 becomes -28. The upper bound is applied second, so it wins when
				// the two bounds cross.
				double minThVal = attTop.UnitValue + comp.UnitValue + max.UnitValue;

				if (thVal < minThVal) thVal = minThVal;
				if (thVal > -max.UnitValue) thVal = -max.UnitValue;
				// Only while the node is offline, makeup is raised to threshold + max if it sits
				// below that. For example, threshold -28 with max 10 lifts a makeup of -20 to -18,
				// and a write notification is sent for it.
				if (!Node.Online && thVal + max.UnitValue > output.UnitValue)
				{
					output.Value = output.UnitValueToValue(thVal + max.UnitValue);
					output.FireChangeNotification(this, Foundation.eSvChangeType.Write);
				}
				rVal = sv.UnitValueToValue(thVal);
			}
			else if (sv == max)
			{
				double maxVal = sv.ValueToUnitValue(val);
				// Max gain is capped first by threshold - margin - ratio and then by -threshold.
				// The second cap is applied last, so the lower of the two holds.
				double allowedMax = th.UnitValue - attTop.UnitValue - comp.UnitValue;
				if (maxVal > allowedMax) maxVal = allowedMax;
				if (maxVal > -th.UnitValue) maxVal = -th.UnitValue;
				// As with the threshold, changing max may push makeup up to threshold + max, but
				// only offline.
				if (!Node.Online && th.UnitValue + maxVal > output.UnitValue)
				{
					output.Value = output.UnitValueToValue(th.UnitValue + maxVal);
					output.FireChangeNotification(this, Foundation.eSvChangeType.Write);
				}
				rVal = sv.UnitValueToValue(maxVal);
			}
			else if (sv == output)
			{
				double outVal = sv.ValueToUnitValue(val);
				// Makeup may not fall below threshold + max. For example, threshold -28 and max 10
				// give a floor of -18. Values above the floor pass unchanged.
				double minOutVal = th.UnitValue + max.UnitValue;
				if (outVal < minOutVal) rVal = sv.UnitValueToValue(minOutVal);
			}

			RestoreSVValidation();
			return rVal;
		}

		/// <summary>
		/// True for exactly the eight AGC class IDs that CreateInstance can produce, whatever the
		/// channel count.
		/// </summary>
		public override bool isSameClass(UInt16 classID)
		{
			if (classID == (ushort)UberRackTables.eObjTypes.ObjClassAGCMono ||
				classID == (ushort)UberRackTables.eObjTypes.ObjClassAGCStereo ||
				classID == (ushort)UberRackTables.eObjTypes.ObjClassAGCTri ||
				classID == (ushort)UberRackTables.eObjTypes.ObjClassAGCQuad ||
				classID == (ushort)UberRackTables.eObjTypes.ObjClassAGCPent ||
				classID == (ushort)UberRackTables.eObjTypes.ObjClassAGCSix ||
				classID == (ushort)UberRackTables.eObjTypes.ObjClassAGCSept ||
				classID == (ushort)UberRackTables.eObjTypes.ObjClassAGCOct)
			{
				return true;
			}
			return false;
		}

		public override UberRackObject.ObjectType Type 
		{
			get { return (UberRackObject.ObjectType.AGC); }
		}

		public override Foundation.eObjectIcons ExplorerIcon
		{
			get { return Foundation.eObjectIcons.AgcIcon; }
		}

		/// <summary>
		/// The reverse of CreateInstance. Any other class ID gives 0.
		/// </summary>
		public override uint len
		{
			get
			{
				switch ((UberRackTables.eObjTypes)this.ClassID)
				{
					case UberRackTables.eObjTypes.ObjClassAGCMono:
						return 1;
					case UberRackTables.eObjTypes.ObjClassAGCStereo:
						return 2;
					case UberRackTables.eObjTypes.ObjClassAGCTri:
						return 3;
					case UberRackTables.eObjTypes.ObjClassAGCQuad:
						return 4;
					case UberRackTables.eObjTypes.ObjClassAGCPent:
						return 5;
					case UberRackTables.eObjTypes.ObjClassAGCSix:
						return 6;
					case UberRackTables.eObjTypes.ObjClassAGCSept:
						return 7;
					case UberRackTables.eObjTypes.ObjClassAGCOct:
						return 8;
					default:
						return 0;
				}
			}
		}

		/// <summary>
		/// Opens the tablet editor or the normal editor. An open editor of the other kind is closed
		/// through Invoke, so the close runs on that form's own thread. A new editor is created
		/// only if _Form is null at that point.
		/// </summary>
		public override Utilities.FormProxy Edit(Foundation.FormTypes formType)
		{
			if (formType == Foundation.FormTypes.TabletForm)
			{
				// Switch editors
				if (this._Form is AGCNormal)
					this._Form.Invoke(new VoidNoParameters(this._Form.Close));

				// Create if it doesn't already exist
				if (this._Form == null)
					this._Form = new AGCTablet(this);
			}
			else
			{
				// Switch editors
				if (this._Form is AGCTablet)
					this._Form.Invoke(new VoidNoParameters(this._Form.Close));

				// Create if it doesn't already exist
				if (this._Form == null)
					this._Form = new AGCNormal(this);
			}

			// A Closed handler is attached each time Edit runs, including when an existing form is
			// reused.
			this._Form.Closed += new EventHandler(this.Form_Closed);

			// The form is identified by node address, virtual device index and object address.
			return new Utilities.FormProxy(this._Form, new Utilities.FormId(this.Node.Address, this.VirtualDevice.Index, this.Address), new Utilities.FormsAvailable(3), formType);
		}

		/// <summary>
		/// Puts variables 0 to 12 in a single buddy group, so a change to any of them is processed
		/// with all the others.
		/// </summary>
		protected override void InitializeBuddyList()
		{
			_svBuddyLists = new int[][]{
				new int[]{0,1,2,3,4,5,6,7,8,9,10,11,12}
			};
		}
		public override BuddyProcessingGroups BuddyProcessingGroup
		{
			get { return BuddyProcessingGroups.AGC; }
		}
		/// <summary>
		/// Gives the buddy calculation for each variable in that group. Id 0 and any id above 12
		/// get NoChange.
		/// </summary>
		public override BuddyType GetBuddyType(ushort svId)
		{
			switch (svId)
			{
				case 0:
					return BuddyType.NoChange;				
				case 1:
					return BuddyType.CalculateThreshold;
				case 2:
					return BuddyType.CalculateHighGain;
				case 3:
					return BuddyType.CalculateCompressionRatio;
				case 4:
					return BuddyType.CalculateMaxGain;
				case 5:
					return BuddyType.CalculateOutputGain;
				case 6:
					return BuddyType.CalculateExpanderThreshold;
				case 7:
					return BuddyType.CalculateAttackChange;
				case 8:
					return BuddyType.CalculateAttackHold;
				case 9:
					return BuddyType.CalculateAttackRelease;
				case 10:
					return BuddyType.CalculateReleaseChange;
				case 11:
					return BuddyType.CalculateReleaseHold;
				case 12:
					return BuddyType.CalculateReleaseRelease;
				default:
					return BuddyType.NoChange;
			}
		}
	}
}

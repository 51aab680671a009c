/*
 * Supplies the rack object for a nine-band parametric EQ block with one to four channels. It adds
 * a flat-restore feature that works only offline. Both constructors subscribe change handlers
 * after the base has built the state variables. Writing a non-zero band gain from a control clears
 * the flat-restore flag. Writing the flag moves all nine band gains into, or back out of, a
 * matching set of saved flat-gain variables. Access-rights defaults, the class ID mapping, editor
 * selection and buddy groups follow the same pattern as the other rack objects. Here the buddy
 * groups cover nine gain triples plus output and high-pass pairs.
 */
using VALVAVEL.telvero.UberRack.Editors;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using System;

namespace VALVAVEL.telvero.UberRack
{
	public class PEQ9BandUberRackObject : UberRackObject
	{
		public PEQ9BandUberRackObject(ushort classID, byte col, byte row, VirtualDevice vd)
			: base(classID, col, row, vd)
		{
			// Must run after the base constructor, because it indexes StateVariables to attach the
			// handlers.
			InitializeObject();
		}

		public PEQ9BandUberRackObject(PEQ9BandUberRackObject obj)
			: base(obj)
		{
			// The copy gets its own subscriptions, because handlers are tied to this object's
			// state variables.
			InitializeObject();
		}
		public override void RevertToACDefaults()
		{

			// The cast assumes an UberRackNode, whose ACDefaultsAttribute provides the mask for
			// each control id.
			UberRackNode node = (UberRackNode)this.Node;

			//Clear AccessRights
			foreach (StateVariable sv in StateVariables.Collection)
				sv.AccessRights = (byte)SvAccess.None;

			//High pass
			foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandHighPass))
				StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandHighPass);//Add access Rights

			//Band 1
			foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandBand1))
				StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandBand1);//Add access Rights

			//Band 2
			foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandBand2))
				StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandBand2);//Add access Rights

			//Band 3
			foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandBand3))
				StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandBand3);//Add access Rights

			//Band 4
			foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandBand4))
				StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandBand4);//Add access Rights

			//Band 5
			foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandBand5))
				StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandBand5);//Add access Rights

			//Band 6
			foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandBand6))
				StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandBand6);//Add access Rights

			//Band 7
			foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandBand7))
				StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandBand7);//Add access Rights

			//Band 8
			foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandBand8))
				StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandBand8);//Add access Rights

			//Low pass
			foreach (UInt16 svId in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandLowPass))
				StateVariables[svId].AccessRights |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandLowPass);//Add access Rights

		}
		/// <summary>
		/// Returns the mask RevertToACDefaults would leave on svid, OR-ing the masks of all ten
		/// lists that contain it. It returns None if no list does. It must keep the same list of
		/// ids as RevertToACDefaults.
		/// </summary>
		public override byte GetDefaultAccessRights(UInt16 svid)
		{
			UberRackNode node = (UberRackNode)this.Node;
			byte rval = (byte)SvAccess.None;

			//High pass
			foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandHighPass))
				if (id == svid)
					rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandHighPass);//Add access Rights

			//Band 1
			foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandBand1))
				if (id == svid)
					rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandBand1);//Add access Rights

			//Band 2
			foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandBand2))
				if (id == svid)
					rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandBand2);//Add access Rights

			//Band 3
			foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandBand3))
				if (id == svid)
					rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandBand3);//Add access Rights

			//Band 4
			foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandBand4))
				if (id == svid)
					rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandBand4);//Add access Rights

			//Band 5
			foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandBand5))
				if (id == svid)
					rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandBand5);//Add access Rights

			//Band 6
			foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandBand6))
				if (id == svid)
					rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandBand6);//Add access Rights

			//Band 7
			foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandBand7))
				if (id == svid)
					rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandBand7);//Add access Rights

			//Band 8
			foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandBand8))
				if (id == svid)
					rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandBand8);//Add access Rights

			//Low pass
			foreach (UInt16 id in ACDefaults.GetSVList((uint)eACDControlIds.kACDPEQ9BandLowPass))
				if (id == svid)
					rval |= node.ACDefaultsAttribute.GetAccessRights((uint)eACDControlIds.kACDPEQ9BandLowPass);//Add access Rights

			return rval;
		}
		/// <summary>
		/// Maps channel counts 1 to 4 to the PEQ9 class IDs. Any other count gives null, and len
		/// maps the IDs back.
		/// </summary>
		public static PEQ9BandUberRackObject CreateInstance(uint len, byte col, byte row, VirtualDevice vd)
		{
			switch (len)
			{
				case 1:
					return new PEQ9BandUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassPEQ9BandMono, col, row, vd);
				case 2:
					return new PEQ9BandUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassPEQ9BandStereo, col, row, vd);
				case 3:
					return new PEQ9BandUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassPEQ9BandTri, col, row, vd);
				case 4:
					return new PEQ9BandUberRackObject((ushort)UberRackTables.eObjTypes.ObjClassPEQ9BandQuad, col, row, vd);
				default:
					return null;
			}
		}

		/// <summary>
		/// True only for the four PEQ9 class IDs.
		/// </summary>
		public override bool isSameClass(UInt16 classID)
		{
			if (classID == (ushort)UberRackTables.eObjTypes.ObjClassPEQ9BandMono ||
				classID == (ushort)UberRackTables.eObjTypes.ObjClassPEQ9BandStereo ||
				classID == (ushort)UberRackTables.eObjTypes.ObjClassPEQ9BandTri ||
				classID == (ushort)UberRackTables.eObjTypes.ObjClassPEQ9BandQuad)
			{
				return true;
			}
			return false;
		}

		public override UberRackObject.ObjectType Type 
		{
			get { return (UberRackObject.ObjectType.PEQ9); }
		}

		public override Foundation.eObjectIcons ExplorerIcon
		{
			get { return Foundation.eObjectIcons.PeqIcon; }
		}

		public override uint len
		{
			get
			{
				switch ((UberRackTables.eObjTypes)this.ClassID)
				{
					case UberRackTables.eObjTypes.ObjClassPEQ9BandMono:
						return 1;
					case UberRackTables.eObjTypes.ObjClassPEQ9BandStereo:
						return 2;
					case UberRackTables.eObjTypes.ObjClassPEQ9BandTri:
						return 3;
					case UberRackTables.eObjTypes.ObjClassPEQ9BandQuad:
						return 4;
					default:
						return 0;
				}
			}
		}
		/// <summary>
		/// Swaps an open editor of the other kind by closing it through Invoke. A new editor is
		/// made only if _Form is null afterwards. A Closed handler is added on every call.
		/// </summary>
		public override Utilities.FormProxy Edit(Foundation.FormTypes formType)
		{
			if (formType == Foundation.FormTypes.TabletForm)
			{
				// Switch editors
				if (this._Form is PEQ9Normal)
					this._Form.Invoke(new VoidNoParameters(this._Form.Close));

				// Create if it doesn't already exist
				if (this._Form == null)
					this._Form = new PEQ9Tablet(this);
			}
			else
			{
				// Switch editors
				if (this._Form is PEQ9Tablet)
					this._Form.Invoke(new VoidNoParameters(this._Form.Close));

				// Create if it doesn't already exist
				if (this._Form == null)
					this._Form = new PEQ9Normal(this);
			}

			this._Form.Closed += new EventHandler(this.Form_Closed);

			return new Utilities.FormProxy(this._Form, new Utilities.FormId(this.Node.Address, this.VirtualDevice.Index, this.Address), new Utilities.FormsAvailable(3), formType);
		}

		/// <summary>
		/// All nine band gains share one handler. Flat restore gets its own handler, which is
		/// attached to state variable id 1.
		/// </summary>
		protected void InitializeObject()
		{
			//Gain change used to clear flat restore
			StateVariables[(UInt16)PEQ9Band.SvIdPeqBand1Gain].SvChanged += GainChanged;
			StateVariables[(UInt16)PEQ9Band.SvIdPeqBand2Gain].SvChanged += GainChanged;
			StateVariables[(UInt16)PEQ9Band.SvIdPeqBand3Gain].SvChanged += GainChanged;
			StateVariables[(UInt16)PEQ9Band.SvIdPeqBand4Gain].SvChanged += GainChanged;
			StateVariables[(UInt16)PEQ9Band.SvIdPeqBand5Gain].SvChanged += GainChanged;
			StateVariables[(UInt16)PEQ9Band.SvIdPeqBand6Gain].SvChanged += GainChanged;
			StateVariables[(UInt16)PEQ9Band.SvIdPeqBand7Gain].SvChanged += GainChanged;
			StateVariables[(UInt16)PEQ9Band.SvIdPeqBand8Gain].SvChanged += GainChanged;
			StateVariables[(UInt16)PEQ9Band.SvIdPeqBand9Gain].SvChanged += GainChanged;

			UInt16 FlatRestoreID = 1;
			//Flat restore changed to set up gains from factory presets
			StateVariables[FlatRestoreID].SvChanged += FlatRestoreChanged;

		}

		/// <summary>
		/// Acts only on Write changes that come from a TeltaNexControl other than the icon panel,
		/// while offline. A non-zero gain means the response is no longer flat, so the restore flag
		/// is set back to 0, if it is writeable, and a write notification is sent for it.
		/// </summary>
		private void GainChanged(object sender, StateVariable sv, Foundation.eSvChangeType type)
		{
			if (type != Foundation.eSvChangeType.Write) return;
			if ((!(sender is TeltaNexControl)) || sender is telveroObjectIconPanel) return;
			if (!Node.Online && sv.UnitValue != 0.0)
			{
				var FlatRestore =  (UberRackSV)StateVariables[(UInt16)PEQ9Band.SvIdPeqFlatRestore];
				if (FlatRestore.IsWriteable)
				{
					FlatRestore.UnitValue = 0.0;
					FlatRestore.FireChangeNotification(this, Foundation.eSvChangeType.Write);
				}
			}
		}

		/// <summary>
		/// Uses the same sender and Write filters as GainChanged, and runs only while the node is
		/// offline.
		/// </summary>
		private void FlatRestoreChanged(object sender, StateVariable sv, Foundation.eSvChangeType type)
		{

			if (type != Foundation.eSvChangeType.Write) return;	
			if ((!(sender is TeltaNexControl)) || sender is telveroObjectIconPanel) return;


			if (!Node.Online)
			{

				#region setup arrays
				// The two arrays are matched by position, so band N's gain at index N-1 pairs with
				// band N's flat gain. They must keep the same order and length.
				ushort[] gainID = { 
						(ushort)PEQ9Band.SvIdPeqBand1Gain, 
						(ushort)PEQ9Band.SvIdPeqBand2Gain, 
						(ushort)PEQ9Band.SvIdPeqBand3Gain, 
						(ushort)PEQ9Band.SvIdPeqBand4Gain,
						(ushort)PEQ9Band.SvIdPeqBand5Gain, 
						(ushort)PEQ9Band.SvIdPeqBand6Gain, 
						(ushort)PEQ9Band.SvIdPeqBand7Gain,
						(ushort)PEQ9Band.SvIdPeqBand8Gain, 
						(ushort)PEQ9Band.SvIdPeqBand9Gain};
				ushort[] FlatGainID = { 
						(ushort)PEQ9Band.SvIdPeqBand1FlatGain,
						(ushort)PEQ9Band.SvIdPeqBand2FlatGain,
						(ushort)PEQ9Band.SvIdPeqBand3FlatGain, 
						(ushort)PEQ9Band.SvIdPeqBand4FlatGain,
						(ushort)PEQ9Band.SvIdPeqBand5FlatGain, 
						(ushort)PEQ9Band.SvIdPeqBand6FlatGain,
						(ushort)PEQ9Band.SvIdPeqBand7FlatGain, 
						(ushort)PEQ9Band.SvIdPeqBand8FlatGain, 
						(ushort)PEQ9Band.SvIdPeqBand9FlatGain
					};
				#endregion setup arrays

				for (ushort i = 0; i < gainID.Length; i++)
				{
					var gainSv =  StateVariables[gainID[i]];
					var flatGainSv = StateVariables[FlatGainID[i]];

					// When the flag is 1.0, each band's current gain is saved into its flat-gain
					// variable and the band is set to 0. For example, bands at +3 and -2 are saved
					// and both read 0. Any other flag value copies the saved gains back.
					if (sv.UnitValue == 1.0)
					{
						flatGainSv.Value = gainSv.Value;
						gainSv.UnitValue = 0.0;
					}
					else
					{
						gainSv.Value = flatGainSv.Value;
					}
					// Both variables of each band get a write notification, whichever way the copy
					// went, so anything watching them sees the new values.
					gainSv.FireChangeNotification(this, Foundation.eSvChangeType.Write);
					flatGainSv.FireChangeNotification(this, Foundation.eSvChangeType.Write);
				}
			}
		}

		protected override void InitializeBuddyList()
		{
			// Entry 0 contains only variable 0. The first band group also includes 6 and 40, and
			// the last includes 39 and 41. The seven groups in between are plain triples starting
			// at 7, 11, 15 and so on in steps of 4.
			_svBuddyLists = new int[][]{
				new int[]{0},//Zero element return
				new int[]{0,2,3,4,6,40},
				new int[]{0,7,8,9},
				new int[]{0,11,12,13},
				new int[]{0,15,16,17},
				new int[]{0,19,20,21},
				new int[]{0,23,24,25},
				new int[]{0,27,28,29},
				new int[]{0,31,32,33},
				new int[]{0,35,36,37,39,41},
			};
		}
		public override BuddyProcessingGroups BuddyProcessingGroup
		{
			get { return BuddyProcessingGroups.Peq9Band; }
		}
		/// <summary>
		/// The first id of each band triple gets Range, the second CalculateHighGain and the third
		/// CalculateLowGain. For example, 15, 16 and 17 map to those three types. Ids 6 and 39 get
		/// CalculateOutput, 40 and 41 get CalculateHighpass, and ids not listed get NoChange.
		/// </summary>
		public override BuddyType GetBuddyType(ushort svId)
		{
			switch (svId)
			{
				case 0:
					return BuddyType.Self;

				case 2:
				case 7:
				case 11:
				case 15:
				case 19:
				case 23:
				case 27:
				case 31:
				case 35:
					return BuddyType.Range;
					
				case 3:
				case 8:
				case 12:
				case 16:
				case 20:
				case 24:
				case 28:
				case 32:
				case 36:
					return BuddyType.CalculateHighGain;

				case 4:
				case 9:
				case 13:
				case 17:
				case 21:
				case 25:
				case 29:
				case 33:
				case 37:
					return BuddyType.CalculateLowGain;

				case 6:
				case 39:
					return BuddyType.CalculateOutput;

				case 40:
				case 41:
					return BuddyType.CalculateHighpass;

				default:
					return BuddyType.NoChange;
			}
		}
	}
}

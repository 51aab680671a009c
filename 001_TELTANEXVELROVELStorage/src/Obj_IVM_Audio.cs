/*
 * Builds the audio object of the IVM4. The constructor passes parent, 327680 and "IVM Audio" to
 * ObjClassIVM4Audio, then creates thirteen audio SVs owned by this instance. They run from gain
 * and mode through the EQ, room and dynamics preset pairs to the low-cut settings. Each SV is kept
 * in a typed field, appended to the inherited StateVariables collection and entered in SVsDict
 * with keys 0 to 12 in creation order. Dispose drops the dictionary before calling the base
 * Dispose.
 */
using System;
using System.Collections.Generic;

using TELTANEX.VALRIBEX;
using TELTANEX.VALRIBEX.Storage;
using System.ComponentModel;

namespace TELTANEX.VELROVEL.Storage
{
	//Object:VELROVEL.Storage.IVM_Audio
	/// <summary>
	/// Class: Obj_IVM_Audio <br/>
	/// Constructor-Helps: <br/>
	/// 327680/u, "IVM Audio" (objIDorg/u, objName)<br/>
	/// Information-Help: Object: IVM4, holding the Audio SVs  <br/>
	/// </summary>
    public class Obj_IVM_Audio : ObjClassIVM4Audio
    {
		#region proptery-helper

        /// <summary>
        /// Fixed string, the same as in the other classes of this set, hidden from property grids.
        /// </summary>
        [Browsable(false)] 
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

		/// <summary>
		/// Set once in the constructor and set to null by Dispose.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, HodgeSV> m_SVsDict;
        [Browsable(false), ReadOnly(true)]
        public System.Collections.Generic.Dictionary<int, HodgeSV> SVsDict 
		{ 
			get { return m_SVsDict; } 
			private set { m_SVsDict = value; }
		}


		private SV_IVM_AudioGain m_SV_AudioGain;
        [Browsable(false)]
		public SV_IVM_AudioGain SV_AudioGain
		{
			get { return m_SV_AudioGain; }
			// Assigning the property replaces only this field; StateVariables and SVsDict keep the
			// instance the constructor created.
			set { m_SV_AudioGain = value; }
		}


		private SV_IVM_AudioMode m_SV_AudioMode;
        [Browsable(false)]
		public SV_IVM_AudioMode SV_AudioMode
		{
			get { return m_SV_AudioMode; }
			set { m_SV_AudioMode = value; }
		}


		private SV_IVM_AudioBypass m_SV_AudioBypass;
        [Browsable(false)]
		public SV_IVM_AudioBypass SV_AudioBypass
		{
			get { return m_SV_AudioBypass; }
			set { m_SV_AudioBypass = value; }
		}


		private SV_IVM_CutFreq m_SV_CutFreq;
        [Browsable(false)]
		public SV_IVM_CutFreq SV_CutFreq
		{
			get { return m_SV_CutFreq; }
			set { m_SV_CutFreq = value; }
		}


		private SV_IVM_AlgoGroups m_SV_AlgoGroups;
        [Browsable(false)]
		public SV_IVM_AlgoGroups SV_AlgoGroups
		{
			get { return m_SV_AlgoGroups; }
			set { m_SV_AlgoGroups = value; }
		}


		private SV_IVM_MaxEQPresetNr m_SV_MaxEQPresetNr;
        [Browsable(false)]
		public SV_IVM_MaxEQPresetNr SV_MaxEQPresetNr
		{
			get { return m_SV_MaxEQPresetNr; }
			set { m_SV_MaxEQPresetNr = value; }
		}


		private SV_IVM_EQPresetNr m_SV_EQPresetNr;
        [Browsable(false)]
		public SV_IVM_EQPresetNr SV_EQPresetNr
		{
			get { return m_SV_EQPresetNr; }
			set { m_SV_EQPresetNr = value; }
		}


		private SV_IVM_MaxRoomPresetNr m_SV_MaxRoomPresetNr;
        [Browsable(false)]
		public SV_IVM_MaxRoomPresetNr SV_MaxRoomPresetNr
		{
			get { return m_SV_MaxRoomPresetNr; }
			set { m_SV_MaxRoomPresetNr = value; }
		}


		private SV_IVM_RoomPresetNr m_SV_RoomPresetNr;
        [Browsable(false)]
		public SV_IVM_RoomPresetNr SV_RoomPresetNr
		{
			get { return m_SV_RoomPresetNr; }
			set { m_SV_RoomPresetNr = value; }
		}


		private SV_IVM_MaxDynamicsPresetNr m_SV_MaxDynamicsPresetNr;
        [Browsable(false)]
		public SV_IVM_MaxDynamicsPresetNr SV_MaxDynamicsPresetNr
		{
			get { return m_SV_MaxDynamicsPresetNr; }
			set { m_SV_MaxDynamicsPresetNr = value; }
		}


		private SV_IVM_DynamicsPresetNr m_SV_DynamicsPresetNr;
        [Browsable(false)]
		public SV_IVM_DynamicsPresetNr SV_DynamicsPresetNr
		{
			get { return m_SV_DynamicsPresetNr; }
			set { m_SV_DynamicsPresetNr = value; }
		}


		private SV_IVM_LowCutFreq m_SV_LowCutFreq;
        [Browsable(false)]
		public SV_IVM_LowCutFreq SV_LowCutFreq
		{
			get { return m_SV_LowCutFreq; }
			set { m_SV_LowCutFreq = value; }
		}


		private SV_IVM_LowCutOnOff m_SV_LowCutOnOff;
        [Browsable(false)]
		public SV_IVM_LowCutOnOff SV_LowCutOnOff
		{
			get { return m_SV_LowCutOnOff; }
			set { m_SV_LowCutOnOff = value; }
		}


		#endregion

        /// <summary>
        /// The owner arrives as a plain object and is passed to the base constructor unchanged,
        /// before any SV exists.
        /// </summary>
        public Obj_IVM_Audio(object parent)
            : base(parent, 327680, "IVM Audio")
        {
            this.ExplorerExcludeHelper = false;

            this.Info = "Object: IVM4, holding the Audio SVs ";


            // Must exist before the first Add. Keys are literal and Dictionary.Add throws on a
            // duplicate, so an added SV takes the next free key, 13. Inserting one mid-list means
            // renumbering every later key.
            this.SVsDict = new System.Collections.Generic.Dictionary<int, HodgeSV>();

				// Every block keeps the same order: construct with this as owner, set the field,
				// add to StateVariables, add to SVsDict. The SVs are therefore appended to
				// StateVariables in the same order as their keys.
				SV_IVM_AudioGain sv_AudioGain = new SV_IVM_AudioGain(this);
				m_SV_AudioGain= sv_AudioGain;
				base.StateVariables.Add(sv_AudioGain);
				this.SVsDict.Add(0, sv_AudioGain);

				SV_IVM_AudioMode sv_AudioMode = new SV_IVM_AudioMode(this);
				m_SV_AudioMode= sv_AudioMode;
				base.StateVariables.Add(sv_AudioMode);
				this.SVsDict.Add(1, sv_AudioMode);

				SV_IVM_AudioBypass sv_AudioBypass = new SV_IVM_AudioBypass(this);
				m_SV_AudioBypass= sv_AudioBypass;
				base.StateVariables.Add(sv_AudioBypass);
				this.SVsDict.Add(2, sv_AudioBypass);

				SV_IVM_CutFreq sv_CutFreq = new SV_IVM_CutFreq(this);
				m_SV_CutFreq= sv_CutFreq;
				base.StateVariables.Add(sv_CutFreq);
				this.SVsDict.Add(3, sv_CutFreq);

				SV_IVM_AlgoGroups sv_AlgoGroups = new SV_IVM_AlgoGroups(this);
				m_SV_AlgoGroups= sv_AlgoGroups;
				base.StateVariables.Add(sv_AlgoGroups);
				this.SVsDict.Add(4, sv_AlgoGroups);

				// Each Max...PresetNr SV is created just before its matching PresetNr SV. This
				// gives the key pairs 5/6 for EQ, 7/8 for room and 9/10 for dynamics.
				SV_IVM_MaxEQPresetNr sv_MaxEQPresetNr = new SV_IVM_MaxEQPresetNr(this);
				m_SV_MaxEQPresetNr= sv_MaxEQPresetNr;
				base.StateVariables.Add(sv_MaxEQPresetNr);
				this.SVsDict.Add(5, sv_MaxEQPresetNr);

				SV_IVM_EQPresetNr sv_EQPresetNr = new SV_IVM_EQPresetNr(this);
				m_SV_EQPresetNr= sv_EQPresetNr;
				base.StateVariables.Add(sv_EQPresetNr);
				this.SVsDict.Add(6, sv_EQPresetNr);

				SV_IVM_MaxRoomPresetNr sv_MaxRoomPresetNr = new SV_IVM_MaxRoomPresetNr(this);
				m_SV_MaxRoomPresetNr= sv_MaxRoomPresetNr;
				base.StateVariables.Add(sv_MaxRoomPresetNr);
				this.SVsDict.Add(7, sv_MaxRoomPresetNr);

				SV_IVM_RoomPresetNr sv_RoomPresetNr = new SV_IVM_RoomPresetNr(this);
				m_SV_RoomPresetNr= sv_RoomPresetNr;
				base.StateVariables.Add(sv_RoomPresetNr);
				this.SVsDict.Add(8, sv_RoomPresetNr);

				SV_IVM_MaxDynamicsPresetNr sv_MaxDynamicsPresetNr = new SV_IVM_MaxDynamicsPresetNr(this);
				m_SV_MaxDynamicsPresetNr= sv_MaxDynamicsPresetNr;
				base.StateVariables.Add(sv_MaxDynamicsPresetNr);
				this.SVsDict.Add(9, sv_MaxDynamicsPresetNr);

				SV_IVM_DynamicsPresetNr sv_DynamicsPresetNr = new SV_IVM_DynamicsPresetNr(this);
				m_SV_DynamicsPresetNr= sv_DynamicsPresetNr;
				base.StateVariables.Add(sv_DynamicsPresetNr);
				this.SVsDict.Add(10, sv_DynamicsPresetNr);

				// The low-cut pair closes the list at keys 11 and 12.
				SV_IVM_LowCutFreq sv_LowCutFreq = new SV_IVM_LowCutFreq(this);
				m_SV_LowCutFreq= sv_LowCutFreq;
				base.StateVariables.Add(sv_LowCutFreq);
				this.SVsDict.Add(11, sv_LowCutFreq);

				SV_IVM_LowCutOnOff sv_LowCutOnOff = new SV_IVM_LowCutOnOff(this);
				m_SV_LowCutOnOff= sv_LowCutOnOff;
				base.StateVariables.Add(sv_LowCutOnOff);
				this.SVsDict.Add(12, sv_LowCutOnOff);

        }




        public override void Dispose()
        {
            // The null check makes a second call skip to base.Dispose; afterwards SVsDict reads as
            // null.
            if (m_SVsDict != null)
            {
                m_SVsDict.Clear();
                m_SVsDict = null;
            }
            // Runs last in every case. This method itself does nothing to the SV objects.
            base.Dispose();
        }



    }
}

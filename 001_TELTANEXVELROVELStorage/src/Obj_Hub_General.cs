/*
 * Builds the hub's general state-variable object. The constructor passes parent, 65536 and "Hub
 * General" to ObjClassHub4000QGeneral, then creates thirteen SV objects with this instance as
 * their owner. Each SV is kept three ways: in its own typed field, in the inherited StateVariables
 * collection, and in SVsDict under a key that follows creation order, 0 through 12. The typed
 * properties give direct access and SVsDict gives lookup by number. Dispose drops the dictionary
 * before handing on to the base class.
 */
using System;
using System.Collections.Generic;

using TELTANEX.VALRIBEX;
using TELTANEX.VALRIBEX.Storage;
using System.ComponentModel;

namespace TELTANEX.VELROVEL.Storage
{
	//Object:VELROVEL.ACP.StorageSV.Hub_General
	/// <summary>
	/// Class: Obj_Hub_General <br/>
	/// Constructor-Helps: <br/>
	/// 65536/u, "Hub General" (objIDorg/u, objName)<br/>
	/// Information-Help: Object: Hub4000Q, holding the Nodemanager SVs  <br/>
	/// </summary>
    public class Obj_Hub_General : ObjClassHub4000QGeneral
    {
		#region proptery-helper

        /// <summary>
        /// Returns a fixed string, the same in every class of this set; Browsable(false) keeps it
        /// out of property-grid views.
        /// </summary>
        [Browsable(false)] 
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

		/// <summary>
		/// Set once in the constructor and set to null by Dispose, so anyone reading it after
		/// disposal gets null.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, HodgeSV> m_SVsDict;
        [Browsable(false), ReadOnly(true)]
        public System.Collections.Generic.Dictionary<int, HodgeSV> SVsDict 
		{ 
			get { return m_SVsDict; } 
			private set { m_SVsDict = value; }
		}


		private SV_Hub_DeviceInfo m_SV_DeviceInfo;
        [Browsable(false)]
		public SV_Hub_DeviceInfo SV_DeviceInfo
		{
			get { return m_SV_DeviceInfo; }
			// The setter only replaces this field. The instance the constructor put into
			// StateVariables and SVsDict stays there unchanged.
			set { m_SV_DeviceInfo = value; }
		}


		private SV_Hub_Control m_SV_Control;
        [Browsable(false)]
		public SV_Hub_Control SV_Control
		{
			get { return m_SV_Control; }
			set { m_SV_Control = value; }
		}


		private SV_Hub_DipSwitches m_SV_DipSwitches;
        [Browsable(false)]
		public SV_Hub_DipSwitches SV_DipSwitches
		{
			get { return m_SV_DipSwitches; }
			set { m_SV_DipSwitches = value; }
		}


		private SV_Hub_Leds m_SV_Leds;
        [Browsable(false)]
		public SV_Hub_Leds SV_Leds
		{
			get { return m_SV_Leds; }
			set { m_SV_Leds = value; }
		}


		private SV_Hub_Status m_SV_Status;
        [Browsable(false)]
		public SV_Hub_Status SV_Status
		{
			get { return m_SV_Status; }
			set { m_SV_Status = value; }
		}


		private SV_Hub_Slot1 m_SV_Slot1;
        [Browsable(false)]
		public SV_Hub_Slot1 SV_Slot1
		{
			get { return m_SV_Slot1; }
			set { m_SV_Slot1 = value; }
		}


		private SV_Hub_Slot2 m_SV_Slot2;
        [Browsable(false)]
		public SV_Hub_Slot2 SV_Slot2
		{
			get { return m_SV_Slot2; }
			set { m_SV_Slot2 = value; }
		}


		private SV_Hub_Slot3 m_SV_Slot3;
        [Browsable(false)]
		public SV_Hub_Slot3 SV_Slot3
		{
			get { return m_SV_Slot3; }
			set { m_SV_Slot3 = value; }
		}


		private SV_Hub_Slot4 m_SV_Slot4;
        [Browsable(false)]
		public SV_Hub_Slot4 SV_Slot4
		{
			get { return m_SV_Slot4; }
			set { m_SV_Slot4 = value; }
		}


		private SV_Hub_Slot5 m_SV_Slot5;
        [Browsable(false)]
		public SV_Hub_Slot5 SV_Slot5
		{
			get { return m_SV_Slot5; }
			set { m_SV_Slot5 = value; }
		}


		private SV_Hub_Slot6 m_SV_Slot6;
        [Browsable(false)]
		public SV_Hub_Slot6 SV_Slot6
		{
			get { return m_SV_Slot6; }
			set { m_SV_Slot6 = value; }
		}


		private SV_Hub_Slot7 m_SV_Slot7;
        [Browsable(false)]
		public SV_Hub_Slot7 SV_Slot7
		{
			get { return m_SV_Slot7; }
			set { m_SV_Slot7 = value; }
		}


		private SV_Hub_Slot8 m_SV_Slot8;
        [Browsable(false)]
		public SV_Hub_Slot8 SV_Slot8
		{
			get { return m_SV_Slot8; }
			set { m_SV_Slot8 = value; }
		}


		#endregion

        /// <summary>
        /// The owner arrives as a plain object and goes unchanged to the base constructor, together
        /// with 65536 and "Hub General", before any SV exists.
        /// </summary>
        public Obj_Hub_General(object parent)
            : base(parent, 65536, "Hub General")
        {
            this.ExplorerExcludeHelper = false;

            this.Info = "Object: Hub4000Q, holding the Nodemanager SVs ";


            // The dictionary must exist before the first Add below. Keys are written by hand, and
            // Dictionary.Add throws on a repeated key, so a new SV needs the next unused number,
            // here 13.
            this.SVsDict = new System.Collections.Generic.Dictionary<int, HodgeSV>();

				// Every block keeps the same order: construct with this as owner, store in the
				// field, add to StateVariables, then add to SVsDict.
				SV_Hub_DeviceInfo sv_DeviceInfo = new SV_Hub_DeviceInfo(this);
				m_SV_DeviceInfo= sv_DeviceInfo;
				base.StateVariables.Add(sv_DeviceInfo);
				this.SVsDict.Add(0, sv_DeviceInfo);

				SV_Hub_Control sv_Control = new SV_Hub_Control(this);
				m_SV_Control= sv_Control;
				base.StateVariables.Add(sv_Control);
				this.SVsDict.Add(1, sv_Control);

				SV_Hub_DipSwitches sv_DipSwitches = new SV_Hub_DipSwitches(this);
				m_SV_DipSwitches= sv_DipSwitches;
				base.StateVariables.Add(sv_DipSwitches);
				this.SVsDict.Add(2, sv_DipSwitches);

				SV_Hub_Leds sv_Leds = new SV_Hub_Leds(this);
				m_SV_Leds= sv_Leds;
				base.StateVariables.Add(sv_Leds);
				this.SVsDict.Add(3, sv_Leds);

				SV_Hub_Status sv_Status = new SV_Hub_Status(this);
				m_SV_Status= sv_Status;
				base.StateVariables.Add(sv_Status);
				this.SVsDict.Add(4, sv_Status);

				// Five SVs come before the slots, so each slot's key is its number plus four:
				// Slot1 gets 5 and Slot8 gets 12.
				SV_Hub_Slot1 sv_Slot1 = new SV_Hub_Slot1(this);
				m_SV_Slot1= sv_Slot1;
				base.StateVariables.Add(sv_Slot1);
				this.SVsDict.Add(5, sv_Slot1);

				SV_Hub_Slot2 sv_Slot2 = new SV_Hub_Slot2(this);
				m_SV_Slot2= sv_Slot2;
				base.StateVariables.Add(sv_Slot2);
				this.SVsDict.Add(6, sv_Slot2);

				SV_Hub_Slot3 sv_Slot3 = new SV_Hub_Slot3(this);
				m_SV_Slot3= sv_Slot3;
				base.StateVariables.Add(sv_Slot3);
				this.SVsDict.Add(7, sv_Slot3);

				SV_Hub_Slot4 sv_Slot4 = new SV_Hub_Slot4(this);
				m_SV_Slot4= sv_Slot4;
				base.StateVariables.Add(sv_Slot4);
				this.SVsDict.Add(8, sv_Slot4);

				SV_Hub_Slot5 sv_Slot5 = new SV_Hub_Slot5(this);
				m_SV_Slot5= sv_Slot5;
				base.StateVariables.Add(sv_Slot5);
				this.SVsDict.Add(9, sv_Slot5);

				SV_Hub_Slot6 sv_Slot6 = new SV_Hub_Slot6(this);
				m_SV_Slot6= sv_Slot6;
				base.StateVariables.Add(sv_Slot6);
				this.SVsDict.Add(10, sv_Slot6);

				SV_Hub_Slot7 sv_Slot7 = new SV_Hub_Slot7(this);
				m_SV_Slot7= sv_Slot7;
				base.StateVariables.Add(sv_Slot7);
				this.SVsDict.Add(11, sv_Slot7);

				SV_Hub_Slot8 sv_Slot8 = new SV_Hub_Slot8(this);
				m_SV_Slot8= sv_Slot8;
				base.StateVariables.Add(sv_Slot8);
				this.SVsDict.Add(12, sv_Slot8);

        }




        public override void Dispose()
        {
            // The null check lets a second Dispose call skip straight to base.Dispose. After the
            // first call SVsDict returns null, so code still holding this object must not expect
            // it.
            if (m_SVsDict != null)
            {
                m_SVsDict.Clear();
                m_SVsDict = null;
            }
            // Base disposal runs last, whether or not the dictionary was already gone. This method
            // itself does nothing with the SV objects.
            base.Dispose();
        }



    }
}

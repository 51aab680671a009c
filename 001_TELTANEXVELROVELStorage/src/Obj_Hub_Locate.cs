/*
 * Builds the hub's locate object. The constructor hands parent, 131072 and "Hub Locate" to
 * ObjClassHub4000QLocate, then creates eight locate SVs owned by this instance. Each SV is stored
 * in its typed field, appended to the inherited StateVariables collection and entered in SVsDict.
 * There SV_LocateN sits under key N - 1, so SV_Locate1 is key 0 and SV_Locate8 is key 7. Dispose
 * empties and drops the dictionary, then calls the base Dispose.
 */
using System;
using System.Collections.Generic;

using TELTANEX.VALRIBEX;
using TELTANEX.VALRIBEX.Storage;
using System.ComponentModel;

namespace TELTANEX.VELROVEL.Storage
{
	//Object:VELROVEL.Storage.Obj_Hub_Locate
	/// <summary>
	/// Class: Obj_Hub_Locate <br/>
	/// Constructor-Helps: <br/>
	/// 131072/u, "Hub Locate" (objIDorg/u, objName)<br/>
	/// Information-Help:  <br/>
	/// </summary>
    public class Obj_Hub_Locate : ObjClassHub4000QLocate
    {
		#region proptery-helper

        [Browsable(false)] 
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

		/// <summary>
		/// Filled only by the constructor; Dispose sets it to null.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, HodgeSV> m_SVsDict;
        [Browsable(false), ReadOnly(true)]
        public System.Collections.Generic.Dictionary<int, HodgeSV> SVsDict 
		{ 
			get { return m_SVsDict; } 
			private set { m_SVsDict = value; }
		}


		private SV_Hub_Locate1 m_SV_Locate1;
        [Browsable(false)]
		public SV_Hub_Locate1 SV_Locate1
		{
			get { return m_SV_Locate1; }
			// Reassigning a typed property changes only this field, not the entries already added
			// to StateVariables and SVsDict.
			set { m_SV_Locate1 = value; }
		}


		private SV_Hub_Locate2 m_SV_Locate2;
        [Browsable(false)]
		public SV_Hub_Locate2 SV_Locate2
		{
			get { return m_SV_Locate2; }
			set { m_SV_Locate2 = value; }
		}


		private SV_Hub_Locate3 m_SV_Locate3;
        [Browsable(false)]
		public SV_Hub_Locate3 SV_Locate3
		{
			get { return m_SV_Locate3; }
			set { m_SV_Locate3 = value; }
		}


		private SV_Hub_Locate4 m_SV_Locate4;
        [Browsable(false)]
		public SV_Hub_Locate4 SV_Locate4
		{
			get { return m_SV_Locate4; }
			set { m_SV_Locate4 = value; }
		}


		private SV_Hub_Locate5 m_SV_Locate5;
        [Browsable(false)]
		public SV_Hub_Locate5 SV_Locate5
		{
			get { return m_SV_Locate5; }
			set { m_SV_Locate5 = value; }
		}


		private SV_Hub_Locate6 m_SV_Locate6;
        [Browsable(false)]
		public SV_Hub_Locate6 SV_Locate6
		{
			get { return m_SV_Locate6; }
			set { m_SV_Locate6 = value; }
		}


		private SV_Hub_Locate7 m_SV_Locate7;
        [Browsable(false)]
		public SV_Hub_Locate7 SV_Locate7
		{
			get { return m_SV_Locate7; }
			set { m_SV_Locate7 = value; }
		}


		private SV_Hub_Locate8 m_SV_Locate8;
        [Browsable(false)]
		public SV_Hub_Locate8 SV_Locate8
		{
			get { return m_SV_Locate8; }
			set { m_SV_Locate8 = value; }
		}


		#endregion

        public Obj_Hub_Locate(object parent)
            : base(parent, 131072, "Hub Locate")
        {
            this.ExplorerExcludeHelper = false;

            // Info is set to a single space here, while the other objects of this set carry a
            // descriptive sentence.
            this.Info = " ";


            // Created before the first Add. Dictionary.Add throws on a duplicate key, so the
            // hard-coded keys 0 to 7 must stay distinct, and a new SV would take 8.
            this.SVsDict = new System.Collections.Generic.Dictionary<int, HodgeSV>();

				// The owner is set at construction by passing this, before the SV is registered
				// anywhere.
				SV_Hub_Locate1 sv_Locate1 = new SV_Hub_Locate1(this);
				m_SV_Locate1= sv_Locate1;
				base.StateVariables.Add(sv_Locate1);
				this.SVsDict.Add(0, sv_Locate1);

				SV_Hub_Locate2 sv_Locate2 = new SV_Hub_Locate2(this);
				m_SV_Locate2= sv_Locate2;
				base.StateVariables.Add(sv_Locate2);
				this.SVsDict.Add(1, sv_Locate2);

				SV_Hub_Locate3 sv_Locate3 = new SV_Hub_Locate3(this);
				m_SV_Locate3= sv_Locate3;
				base.StateVariables.Add(sv_Locate3);
				this.SVsDict.Add(2, sv_Locate3);

				SV_Hub_Locate4 sv_Locate4 = new SV_Hub_Locate4(this);
				m_SV_Locate4= sv_Locate4;
				base.StateVariables.Add(sv_Locate4);
				this.SVsDict.Add(3, sv_Locate4);

				SV_Hub_Locate5 sv_Locate5 = new SV_Hub_Locate5(this);
				m_SV_Locate5= sv_Locate5;
				base.StateVariables.Add(sv_Locate5);
				this.SVsDict.Add(4, sv_Locate5);

				SV_Hub_Locate6 sv_Locate6 = new SV_Hub_Locate6(this);
				m_SV_Locate6= sv_Locate6;
				base.StateVariables.Add(sv_Locate6);
				this.SVsDict.Add(5, sv_Locate6);

				SV_Hub_Locate7 sv_Locate7 = new SV_Hub_Locate7(this);
				m_SV_Locate7= sv_Locate7;
				base.StateVariables.Add(sv_Locate7);
				this.SVsDict.Add(6, sv_Locate7);

				SV_Hub_Locate8 sv_Locate8 = new SV_Hub_Locate8(this);
				m_SV_Locate8= sv_Locate8;
				base.StateVariables.Add(sv_Locate8);
				this.SVsDict.Add(7, sv_Locate8);

        }




        public override void Dispose()
        {
            // A repeated call finds null and goes straight to base.Dispose; after disposal SVsDict
            // reads as null.
            if (m_SVsDict != null)
            {
                m_SVsDict.Clear();
                m_SVsDict = null;
            }
            base.Dispose();
        }



    }
}

/*
 * Builds the display object of the IVM4. The constructor passes parent, 196608 and "IVM Display"
 * to ObjClassIVM4Display, then creates three SVs for power state, backlight and locate, each owned
 * by this instance. Each is stored in its typed field, appended to StateVariables and entered in
 * SVsDict under keys 0, 1 and 2 in creation order. Dispose drops the dictionary before the base
 * Dispose.
 */
using System;
using System.Collections.Generic;

using TELTANEX.VALRIBEX;
using TELTANEX.VALRIBEX.Storage;
using System.ComponentModel;

namespace TELTANEX.VELROVEL.Storage
{
	//Object:VELROVEL.Storage.IVM_Display
	/// <summary>
	/// Class: Obj_IVM_Display <br/>
	/// Constructor-Helps: <br/>
	/// 196608/u, "IVM Display" (objIDorg/u, objName)<br/>
	/// Information-Help: Object: IVM4, holding the Display SVs  <br/>
	/// </summary>
    public class Obj_IVM_Display : ObjClassIVM4Display
    {
		#region proptery-helper

        [Browsable(false)] 
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

		private System.Collections.Generic.Dictionary<int, HodgeSV> m_SVsDict;
        [Browsable(false), ReadOnly(true)]
        public System.Collections.Generic.Dictionary<int, HodgeSV> SVsDict 
		{ 
			get { return m_SVsDict; } 
			private set { m_SVsDict = value; }
		}


		private SV_IVM_PowerState m_SV_PowerState;
        [Browsable(false)]
		public SV_IVM_PowerState SV_PowerState
		{
			get { return m_SV_PowerState; }
			// The setter replaces only this field, not the entries in StateVariables or SVsDict.
			set { m_SV_PowerState = value; }
		}


		private SV_IVM_Backlight m_SV_Backlight;
        [Browsable(false)]
		public SV_IVM_Backlight SV_Backlight
		{
			get { return m_SV_Backlight; }
			set { m_SV_Backlight = value; }
		}


		private SV_IVM_Locate m_SV_Locate;
        [Browsable(false)]
		public SV_IVM_Locate SV_Locate
		{
			get { return m_SV_Locate; }
			set { m_SV_Locate = value; }
		}


		#endregion

        public Obj_IVM_Display(object parent)
            : base(parent, 196608, "IVM Display")
        {
            this.ExplorerExcludeHelper = false;

            this.Info = "Object: IVM4, holding the Display SVs ";


            // Created before the first Add. A fourth SV would need key 3, since Dictionary.Add
            // throws on a duplicate key.
            this.SVsDict = new System.Collections.Generic.Dictionary<int, HodgeSV>();

				SV_IVM_PowerState sv_PowerState = new SV_IVM_PowerState(this);
				m_SV_PowerState= sv_PowerState;
				base.StateVariables.Add(sv_PowerState);
				this.SVsDict.Add(0, sv_PowerState);

				SV_IVM_Backlight sv_Backlight = new SV_IVM_Backlight(this);
				m_SV_Backlight= sv_Backlight;
				base.StateVariables.Add(sv_Backlight);
				this.SVsDict.Add(1, sv_Backlight);

				SV_IVM_Locate sv_Locate = new SV_IVM_Locate(this);
				m_SV_Locate= sv_Locate;
				base.StateVariables.Add(sv_Locate);
				this.SVsDict.Add(2, sv_Locate);

        }




        public override void Dispose()
        {
            // Repeated calls skip the clearing once SVsDict is null, and base.Dispose runs every
            // time.
            if (m_SVsDict != null)
            {
                m_SVsDict.Clear();
                m_SVsDict = null;
            }
            base.Dispose();
        }



    }
}

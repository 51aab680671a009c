/*
 * Builds the country object of the IVM4. The constructor passes parent, 393216 and "IVM Country"
 * to ObjClassIVM4Country, then creates six SVs owned by this instance. They cover the selected
 * country code, an enable flag, a version and three frequency limits. Each SV is stored in its
 * typed field, appended to StateVariables and entered in SVsDict in creation order. Dispose
 * empties and nulls the dictionary, then calls the base Dispose.
 */
using System;
using System.Collections.Generic;

using TELTANEX.VALRIBEX;
using TELTANEX.VALRIBEX.Storage;
using System.ComponentModel;

namespace TELTANEX.VELROVEL.Storage
{
	//Object:VELROVEL.Storage.IVM_Country
	/// <summary>
	/// Class: Obj_IVM_Country <br/>
	/// Constructor-Helps: <br/>
	/// 393216/u, "IVM Country" (objIDorg/u, objName)<br/>
	/// Information-Help: Object: IVM4, holding the Country SVs  <br/>
	/// </summary>
    public class Obj_IVM_Country : ObjClassIVM4Country
    {
		#region proptery-helper

        [Browsable(false)] 
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

		/// <summary>
		/// Set once in the constructor; null after Dispose.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, HodgeSV> m_SVsDict;
        [Browsable(false), ReadOnly(true)]
        public System.Collections.Generic.Dictionary<int, HodgeSV> SVsDict 
		{ 
			get { return m_SVsDict; } 
			private set { m_SVsDict = value; }
		}


		private SV_IVM_CountryCode_Selected m_SV_CountryCode_Selected;
        [Browsable(false)]
		public SV_IVM_CountryCode_Selected SV_CountryCode_Selected
		{
			get { return m_SV_CountryCode_Selected; }
			// Reassigning a typed property leaves the constructor's instance in StateVariables and
			// SVsDict.
			set { m_SV_CountryCode_Selected = value; }
		}


		private SV_IVM_CountryEnable m_SV_CountryEnable;
        [Browsable(false)]
		public SV_IVM_CountryEnable SV_CountryEnable
		{
			get { return m_SV_CountryEnable; }
			set { m_SV_CountryEnable = value; }
		}


		private SV_IVM_CountryVersion m_SV_CountryVersion;
        [Browsable(false)]
		public SV_IVM_CountryVersion SV_CountryVersion
		{
			get { return m_SV_CountryVersion; }
			set { m_SV_CountryVersion = value; }
		}


		private SV_IVM_FreqLimit0 m_SV_FreqLimit0;
        [Browsable(false)]
		public SV_IVM_FreqLimit0 SV_FreqLimit0
		{
			get { return m_SV_FreqLimit0; }
			set { m_SV_FreqLimit0 = value; }
		}


		private SV_IVM_FreqLimit1 m_SV_FreqLimit1;
        [Browsable(false)]
		public SV_IVM_FreqLimit1 SV_FreqLimit1
		{
			get { return m_SV_FreqLimit1; }
			set { m_SV_FreqLimit1 = value; }
		}


		private SV_IVM_FreqLimit2 m_SV_FreqLimit2;
        [Browsable(false)]
		public SV_IVM_FreqLimit2 SV_FreqLimit2
		{
			get { return m_SV_FreqLimit2; }
			set { m_SV_FreqLimit2 = value; }
		}


		#endregion

        public Obj_IVM_Country(object parent)
            : base(parent, 393216, "IVM Country")
        {
            // Set to true here, as in the IDENT object; the other objects of this set use false.
            this.ExplorerExcludeHelper = true;

            this.Info = "Object: IVM4, holding the Country SVs ";


            // Keys are literal and must stay unique, since Dictionary.Add throws on a repeat; a
            // seventh SV would take key 6.
            this.SVsDict = new System.Collections.Generic.Dictionary<int, HodgeSV>();

				SV_IVM_CountryCode_Selected sv_CountryCode_Selected = new SV_IVM_CountryCode_Selected(this);
				m_SV_CountryCode_Selected= sv_CountryCode_Selected;
				base.StateVariables.Add(sv_CountryCode_Selected);
				this.SVsDict.Add(0, sv_CountryCode_Selected);

				SV_IVM_CountryEnable sv_CountryEnable = new SV_IVM_CountryEnable(this);
				m_SV_CountryEnable= sv_CountryEnable;
				base.StateVariables.Add(sv_CountryEnable);
				this.SVsDict.Add(1, sv_CountryEnable);

				SV_IVM_CountryVersion sv_CountryVersion = new SV_IVM_CountryVersion(this);
				m_SV_CountryVersion= sv_CountryVersion;
				base.StateVariables.Add(sv_CountryVersion);
				this.SVsDict.Add(2, sv_CountryVersion);

				// The frequency limits follow three other SVs, so FreqLimitN lands under key N +
				// 3: FreqLimit0 is key 3 and FreqLimit2 is key 5.
				SV_IVM_FreqLimit0 sv_FreqLimit0 = new SV_IVM_FreqLimit0(this);
				m_SV_FreqLimit0= sv_FreqLimit0;
				base.StateVariables.Add(sv_FreqLimit0);
				this.SVsDict.Add(3, sv_FreqLimit0);

				SV_IVM_FreqLimit1 sv_FreqLimit1 = new SV_IVM_FreqLimit1(this);
				m_SV_FreqLimit1= sv_FreqLimit1;
				base.StateVariables.Add(sv_FreqLimit1);
				this.SVsDict.Add(4, sv_FreqLimit1);

				SV_IVM_FreqLimit2 sv_FreqLimit2 = new SV_IVM_FreqLimit2(this);
				m_SV_FreqLimit2= sv_FreqLimit2;
				base.StateVariables.Add(sv_FreqLimit2);
				this.SVsDict.Add(5, sv_FreqLimit2);

        }




        public override void Dispose()
        {
            // A second call finds the dictionary null and goes straight to base.Dispose. The SV
            // objects are not touched here.
            if (m_SVsDict != null)
            {
                m_SVsDict.Clear();
                m_SVsDict = null;
            }
            base.Dispose();
        }



    }
}

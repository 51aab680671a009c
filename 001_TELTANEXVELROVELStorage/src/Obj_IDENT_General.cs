/*
 * Builds the general object of an identified device. The constructor passes parent, 65536 and
 * "IDENT General" to ObjClassIDENTGeneral, then creates one SV_IDENT_DeviceInfo owned by this
 * instance. That SV is recorded in its field, in StateVariables and in SVsDict under key 0.
 * Dispose empties and nulls the dictionary before base disposal.
 */
using System;
using System.Collections.Generic;

using TELTANEX.VALRIBEX;
using TELTANEX.VALRIBEX.Storage;
using System.ComponentModel;

namespace TELTANEX.VELROVEL.Storage
{
	//Object:VELROVEL.Storage.IDENT_General
	/// <summary>
	/// Class: Obj_IDENT_General <br/>
	/// Constructor-Helps: <br/>
	/// 65536/u, "IDENT General" (objIDorg/u, objName)<br/>
	/// Information-Help: Object: Identified VELROVELDevice, holding the General SVs  <br/>
	/// </summary>
    public class Obj_IDENT_General : ObjClassIDENTGeneral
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


		private SV_IDENT_DeviceInfo m_SV_IDENT_DeviceInfo;
        [Browsable(false)]
		public SV_IDENT_DeviceInfo SV_IDENT_DeviceInfo
		{
			get { return m_SV_IDENT_DeviceInfo; }
			set { m_SV_IDENT_DeviceInfo = value; }
		}


		#endregion

        public Obj_IDENT_General(object parent)
            : base(parent, 65536, "IDENT General")
        {
            // This object sets ExplorerExcludeHelper to true, as does the country object; the
            // other objects of this set use false.
            this.ExplorerExcludeHelper = true;

            this.Info = "Object: Identified VELROVELDevice, holding the General SVs ";


            this.SVsDict = new System.Collections.Generic.Dictionary<int, HodgeSV>();

				SV_IDENT_DeviceInfo sv_IDENT_DeviceInfo = new SV_IDENT_DeviceInfo(this);
				m_SV_IDENT_DeviceInfo= sv_IDENT_DeviceInfo;
				base.StateVariables.Add(sv_IDENT_DeviceInfo);
				// Key 0 is the only entry. A further SV would need key 1, since Dictionary.Add
				// throws on a repeated key.
				this.SVsDict.Add(0, sv_IDENT_DeviceInfo);

        }




        public override void Dispose()
        {
            if (m_SVsDict != null)
            {
                m_SVsDict.Clear();
                m_SVsDict = null;
            }
            base.Dispose();
        }



    }
}

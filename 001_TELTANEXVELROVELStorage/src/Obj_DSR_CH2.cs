/*
 * Creates the state variables of a second channel object, fixed at address 655360 with the name
 * "DSR CH2", on top of ObjClassDSR700Channel. Seven SV objects are built in a fixed order with
 * this object as parent. Each is kept in a typed field, appended to the inherited StateVariables
 * collection and filed in SVsDict under keys 0 to 6. Dispose clears and drops SVsDict and then
 * defers to the base Dispose, leaving the typed fields untouched.
 */
using System.ComponentModel;
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// Objektklasse: Obj_DSR_CH2
	///   Klasse: ObjClassDSR700Channel
	///   Instanz Adresse: 0xA.0000 (655360)
	///   Name: DSR CH2
	/// </summary>
	public class Obj_DSR_CH2 : ObjClassDSR700Channel
	{
		#region DEFINES
		#endregion

		/* Hier folgen die Instanz bezogenen Variablen */
		private Dictionary<int, HodgeSV> m_SVsDict;
		/// <summary>
		/// The declaration order matches the construction order and the dictionary keys, from Name
		/// at 0 to WarningControl at 6.
		/// </summary>
		private SV_Name_CH2	    m_SV_Name_CH2 = null;
		private SV_Show_RFLow_Warning_CH2	    m_SV_Show_RFLow_Warning_CH2 = null;
		private SV_Show_BATLow_Warning_CH2	    m_SV_Show_BATLow_Warning_CH2 = null;
		private SV_Show_AudioClip_Warning_CH2	    m_SV_Show_AudioClip_Warning_CH2 = null;
		private SV_Show_DivError_CH2	    m_SV_Show_DivError_CH2 = null;
		private SV_WarningStatus_CH2	    m_SV_WarningStatus_CH2 = null;
		private SV_WarningControl_CH2	    m_SV_WarningControl_CH2 = null;

		#region PUBLIC PARAMETERS
		[Browsable(false)]
		public string VersionOfGeneration
		{
			get
			{
				//===VersionOfGeneration BEGIN===
				return "11 05 17-15:14";
				//===VersionOfGeneration END===
			}
		}
		
		[Browsable(false)]
		[ReadOnly(true)]
		public Dictionary<int, HodgeSV> SVsDict
		{
			// Yields null once Dispose has run, so a lookup such as SVsDict[3] then throws
			// NullReferenceException.
			get { return m_SVsDict;}
			// The setter is private, so outside code cannot swap the dictionary, though it can
			// still change the entries of the Dictionary it receives.
			private set { m_SVsDict = value; }
		}

		[Browsable(false)]
		public SV_Name_CH2 SV_Name_CH2
		{
		    get{ return m_SV_Name_CH2;}
			// Setting this replaces only the field. The object under key 0 in SVsDict and the one
			// in StateVariables remain the constructor's instance.
			set{ m_SV_Name_CH2 = value;}
		}
		[Browsable(false)]
		public SV_Show_RFLow_Warning_CH2 SV_Show_RFLow_Warning_CH2
		{
		    get{ return m_SV_Show_RFLow_Warning_CH2;}
			set{ m_SV_Show_RFLow_Warning_CH2 = value;}
		}
		[Browsable(false)]
		public SV_Show_BATLow_Warning_CH2 SV_Show_BATLow_Warning_CH2
		{
		    get{ return m_SV_Show_BATLow_Warning_CH2;}
			set{ m_SV_Show_BATLow_Warning_CH2 = value;}
		}
		[Browsable(false)]
		public SV_Show_AudioClip_Warning_CH2 SV_Show_AudioClip_Warning_CH2
		{
		    get{ return m_SV_Show_AudioClip_Warning_CH2;}
			set{ m_SV_Show_AudioClip_Warning_CH2 = value;}
		}
		[Browsable(false)]
		public SV_Show_DivError_CH2 SV_Show_DivError_CH2
		{
		    get{ return m_SV_Show_DivError_CH2;}
			set{ m_SV_Show_DivError_CH2 = value;}
		}
		[Browsable(false)]
		public SV_WarningStatus_CH2 SV_WarningStatus_CH2
		{
		    get{ return m_SV_WarningStatus_CH2;}
			set{ m_SV_WarningStatus_CH2 = value;}
		}
		[Browsable(false)]
		public SV_WarningControl_CH2 SV_WarningControl_CH2
		{
		    get{ return m_SV_WarningControl_CH2;}
			set{ m_SV_WarningControl_CH2 = value;}
		}
		#endregion
		
		#region CONSTRUCTOR
		/// <summary>
		/// Standard Konstruktor.
		/// </summary>
		public Obj_DSR_CH2(object parent)
			: base(parent, 655360, "DSR CH2")
		{
			ExplorerExcludeHelper = false;
            //---------Hodge Start --------
            Info = " ";
            //---------Hodge End ----------
            
		    SVsDict = new Dictionary<int, HodgeSV>();

			
		    // Every block below creates one variable with this object as parent, stores it in its
		    // field, appends it to StateVariables and adds it to SVsDict with the next integer
		    // key. Reusing a key makes Dictionary.Add throw ArgumentException.
		    SV_Name_CH2 sv_Name = new SV_Name_CH2(this);
			m_SV_Name_CH2 = sv_Name;
			StateVariables.Add(sv_Name);
			SVsDict.Add(0, sv_Name);
			
		    SV_Show_RFLow_Warning_CH2 sv_Show_RFLow_Warning = new SV_Show_RFLow_Warning_CH2(this);
			m_SV_Show_RFLow_Warning_CH2 = sv_Show_RFLow_Warning;
			StateVariables.Add(sv_Show_RFLow_Warning);
			SVsDict.Add(1, sv_Show_RFLow_Warning);
			
		    SV_Show_BATLow_Warning_CH2 sv_Show_BATLow_Warning = new SV_Show_BATLow_Warning_CH2(this);
			m_SV_Show_BATLow_Warning_CH2 = sv_Show_BATLow_Warning;
			StateVariables.Add(sv_Show_BATLow_Warning);
			SVsDict.Add(2, sv_Show_BATLow_Warning);
			
		    SV_Show_AudioClip_Warning_CH2 sv_Show_AudioClip_Warning = new SV_Show_AudioClip_Warning_CH2(this);
			m_SV_Show_AudioClip_Warning_CH2 = sv_Show_AudioClip_Warning;
			StateVariables.Add(sv_Show_AudioClip_Warning);
			SVsDict.Add(3, sv_Show_AudioClip_Warning);
			
		    SV_Show_DivError_CH2 sv_Show_DivError = new SV_Show_DivError_CH2(this);
			m_SV_Show_DivError_CH2 = sv_Show_DivError;
			StateVariables.Add(sv_Show_DivError);
			SVsDict.Add(4, sv_Show_DivError);
			
		    // WarningStatus gets key 5 and WarningControl key 6. Adding a block in between would
		    // renumber WarningControl.
		    SV_WarningStatus_CH2 sv_WarningStatus = new SV_WarningStatus_CH2(this);
			m_SV_WarningStatus_CH2 = sv_WarningStatus;
			StateVariables.Add(sv_WarningStatus);
			SVsDict.Add(5, sv_WarningStatus);
			
		    SV_WarningControl_CH2 sv_WarningControl = new SV_WarningControl_CH2(this);
			m_SV_WarningControl_CH2 = sv_WarningControl;
			StateVariables.Add(sv_WarningControl);
			SVsDict.Add(6, sv_WarningControl);
			
		}

		public override void Dispose()
		{
			// A repeated Dispose finds m_SVsDict null and skips the clear, but the base Dispose is
			// still called. The typed fields keep referencing their objects afterwards.
			if (m_SVsDict != null) { m_SVsDict.Clear(); m_SVsDict = null; }
			base.Dispose();
		}


		#endregion
	}
}

/*
 * Builds the twelve SVs that describe the device as a whole, such as serial, versions, display
 * settings, errors, status and warnings. Each SV is reachable through a typed property, through
 * the inherited StateVariables collection and under keys 0 to 11 in SVsDict. The constructor fills
 * all three, and Dispose clears and drops the key map before the base cleanup runs.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.Resources;
	using System.ComponentModel;
	using Caliburn.Micro;
	

	/// <summary>
	/// The base constructor receives the parent, the numeric code 65536u and the display name "DSR
	/// General".
	/// </summary>
	public class Obj_DSR_General: ObjClassDSR700General
	{
		[Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
				
		/// <summary>
		/// Map from position key to SV. Only the constructor fills it, and Dispose sets it to null.
		/// </summary>
		Dictionary<Int32, HodgeSV> m_SVsDict;
		[Browsable (false)]
		[ReadOnly(true)]
		public Dictionary<Int32, HodgeSV> SVsDict
		{
			get { return m_SVsDict; }
			private set { m_SVsDict = value;}
		}
		
		SV_Serial m_SV_Serial;
		[Browsable(false)]
		public SV_Serial SV_Serial
		{
			get {return m_SV_Serial;} 
			// Assigning here replaces only the field; SVsDict and StateVariables keep the instance
			// created in the constructor.
			set {m_SV_Serial = value;}
		}
		SV_SW_Version m_SV_SW_Version;
		[Browsable(false)]
		public SV_SW_Version SV_SW_Version
		{
			get {return m_SV_SW_Version;} 
			set {m_SV_SW_Version = value;}
		}
		SV_RF_Version m_SV_RF_Version;
		[Browsable(false)]
		public SV_RF_Version SV_RF_Version
		{
			get {return m_SV_RF_Version;} 
			set {m_SV_RF_Version = value;}
		}
		SV_Country m_SV_Country;
		[Browsable(false)]
		public SV_Country SV_Country
		{
			get {return m_SV_Country;} 
			set {m_SV_Country = value;}
		}
		SV_Powermode m_SV_Powermode;
		[Browsable(false)]
		public SV_Powermode SV_Powermode
		{
			get {return m_SV_Powermode;} 
			set {m_SV_Powermode = value;}
		}
		SV_Display_Mode m_SV_Display_Mode;
		[Browsable(false)]
		public SV_Display_Mode SV_Display_Mode
		{
			get {return m_SV_Display_Mode;} 
			set {m_SV_Display_Mode = value;}
		}
		SV_TextDisplay m_SV_TextDisplay;
		[Browsable(false)]
		public SV_TextDisplay SV_TextDisplay
		{
			get {return m_SV_TextDisplay;} 
			set {m_SV_TextDisplay = value;}
		}
		SV_Contrast m_SV_Contrast;
		[Browsable(false)]
		public SV_Contrast SV_Contrast
		{
			get {return m_SV_Contrast;} 
			set {m_SV_Contrast = value;}
		}
		SV_Wordclock_Active m_SV_Wordclock_Active;
		[Browsable(false)]
		public SV_Wordclock_Active SV_Wordclock_Active
		{
			get {return m_SV_Wordclock_Active;} 
			set {m_SV_Wordclock_Active = value;}
		}
		SV_DeviceErrors m_SV_DeviceErrors;
		[Browsable(false)]
		public SV_DeviceErrors SV_DeviceErrors
		{
			get {return m_SV_DeviceErrors;} 
			set {m_SV_DeviceErrors = value;}
		}
		SV_DeviceStatus m_SV_DeviceStatus;
		[Browsable(false)]
		public SV_DeviceStatus SV_DeviceStatus
		{
			get {return m_SV_DeviceStatus;} 
			set {m_SV_DeviceStatus = value;}
		}
		SV_WarningList m_SV_WarningList;
		[Browsable(false)]
		public SV_WarningList SV_WarningList
		{
			get {return m_SV_WarningList;} 
			set {m_SV_WarningList = value;}
		}
		
		/// <summary>
		/// Each SV's key is its position in creation order, so SV_Serial is key 0 and
		/// SV_WarningList is key 11.
		/// </summary>
		public Obj_DSR_General (object parent):
			base(parent, 65536u, "DSR General")
		{
			#region branch ObjectStruct infos
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: DSR700, holding the common SVs ";
			#endregion
	
			// The map has to exist before the first Add; otherwise adding key 0 would throw a
			// NullReferenceException.
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
			// Each block constructs the SV with this as owner, stores it in the typed field,
			// appends it to StateVariables and adds it to the map. Add throws on a repeated key,
			// so a new SV needs an unused one.
			SV_Serial sv_Serial = new SV_Serial (this);
		    m_SV_Serial = sv_Serial;
		    StateVariables.Add(sv_Serial);						
			m_SVsDict.Add(0, sv_Serial);
			
			SV_SW_Version sv_SW_Version = new SV_SW_Version (this);
		    m_SV_SW_Version = sv_SW_Version;
		    StateVariables.Add(sv_SW_Version);						
			m_SVsDict.Add(1, sv_SW_Version);
			
			SV_RF_Version sv_RF_Version = new SV_RF_Version (this);
		    m_SV_RF_Version = sv_RF_Version;
		    StateVariables.Add(sv_RF_Version);						
			m_SVsDict.Add(2, sv_RF_Version);
			
			SV_Country sv_Country = new SV_Country (this);
		    m_SV_Country = sv_Country;
		    StateVariables.Add(sv_Country);						
			m_SVsDict.Add(3, sv_Country);
			
			SV_Powermode sv_Powermode = new SV_Powermode (this);
		    m_SV_Powermode = sv_Powermode;
		    StateVariables.Add(sv_Powermode);						
			m_SVsDict.Add(4, sv_Powermode);
			
			SV_Display_Mode sv_Display_Mode = new SV_Display_Mode (this);
		    m_SV_Display_Mode = sv_Display_Mode;
		    StateVariables.Add(sv_Display_Mode);						
			m_SVsDict.Add(5, sv_Display_Mode);
			
			SV_TextDisplay sv_TextDisplay = new SV_TextDisplay (this);
		    m_SV_TextDisplay = sv_TextDisplay;
		    StateVariables.Add(sv_TextDisplay);						
			m_SVsDict.Add(6, sv_TextDisplay);
			
			SV_Contrast sv_Contrast = new SV_Contrast (this);
		    m_SV_Contrast = sv_Contrast;
		    StateVariables.Add(sv_Contrast);						
			m_SVsDict.Add(7, sv_Contrast);
			
			SV_Wordclock_Active sv_Wordclock_Active = new SV_Wordclock_Active (this);
		    m_SV_Wordclock_Active = sv_Wordclock_Active;
		    StateVariables.Add(sv_Wordclock_Active);						
			m_SVsDict.Add(8, sv_Wordclock_Active);
			
			SV_DeviceErrors sv_DeviceErrors = new SV_DeviceErrors (this);
		    m_SV_DeviceErrors = sv_DeviceErrors;
		    StateVariables.Add(sv_DeviceErrors);						
			// SV_DeviceErrors at key 9, SV_DeviceStatus at key 10 and SV_WarningList at key 11 are
			// three separate SVs, each registered independently.
			m_SVsDict.Add(9, sv_DeviceErrors);
			
			SV_DeviceStatus sv_DeviceStatus = new SV_DeviceStatus (this);
		    m_SV_DeviceStatus = sv_DeviceStatus;
		    StateVariables.Add(sv_DeviceStatus);						
			m_SVsDict.Add(10, sv_DeviceStatus);
			
			SV_WarningList sv_WarningList = new SV_WarningList (this);
		    m_SV_WarningList = sv_WarningList;
		    StateVariables.Add(sv_WarningList);						
			m_SVsDict.Add(11, sv_WarningList);
			
		}//Init


		#region IDisposable pattern

		/// <summary>
		/// Clears the map and sets it to null, then calls the base Dispose. After this, SVsDict
		/// returns null, while the typed fields still hold their SVs.
		/// </summary>
		public override void Dispose()
		{
			// Because of the null check, a repeated call skips the clear instead of throwing.
			if (m_SVsDict != null)
			{
				m_SVsDict.Clear();
				m_SVsDict = null;
			}
		    base.Dispose();
		}
		#endregion
	}//Obj_DSR_General
}//ns

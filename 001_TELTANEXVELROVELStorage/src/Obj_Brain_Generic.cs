/*
 * Builds the Brain Generic object, with class id 703 and address 65536, holding four version state
 * variables. Each is created with this object as its parent, kept in a typed property, added to
 * the inherited StateVariables list and registered in SVsDict under its creation index: hardware
 * 0, firmware 1, RF hardware 2, RF firmware 3. Dispose clears SVsDict, sets it to null and then
 * disposes the base.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// Brain, hardware and firmware versions; registered under indices 0 to 3 in SVsDict, in creation order.
	/// </summary>
	public class Obj_Brain_Generic: MelmevioObject
	{
		[Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
				
		/// <summary>
		/// Index-to-instance lookup that only the constructor fills; it is null after Dispose.
		/// </summary>
		Dictionary<Int32, HodgeSV> m_SVsDict;
		[Browsable (false)]
		[ReadOnly(true)]
		public Dictionary<Int32, HodgeSV> SVsDict
		{
			get { return m_SVsDict; }
			private set { m_SVsDict = value;}
		}
		
		SV_Brain_HardwareVersion m_SV_Brain_HardwareVersion;
		[Browsable(false)]
		public SV_Brain_HardwareVersion SV_Brain_HardwareVersion
		{
			get {return m_SV_Brain_HardwareVersion;} 
			set {m_SV_Brain_HardwareVersion = value;}
		}
		SV_Brain_FirmwareVersion m_SV_Brain_FirmwareVersion;
		[Browsable(false)]
		public SV_Brain_FirmwareVersion SV_Brain_FirmwareVersion
		{
			get {return m_SV_Brain_FirmwareVersion;} 
			set {m_SV_Brain_FirmwareVersion = value;}
		}
		SV_Brain_RF_HardwareVersion m_SV_Brain_RF_HardwareVersion;
		[Browsable(false)]
		public SV_Brain_RF_HardwareVersion SV_Brain_RF_HardwareVersion
		{
			get {return m_SV_Brain_RF_HardwareVersion;} 
			set {m_SV_Brain_RF_HardwareVersion = value;}
		}
		SV_Brain_RF_FirmwareVersion m_SV_Brain_RF_FirmwareVersion;
		[Browsable(false)]
		public SV_Brain_RF_FirmwareVersion SV_Brain_RF_FirmwareVersion
		{
			get {return m_SV_Brain_RF_FirmwareVersion;} 
			set {m_SV_Brain_RF_FirmwareVersion = value;}
		}
		
		/// <summary>
		/// The base constructor sets the class id, address and name before any state variable
		/// receives this object as its parent.
		/// </summary>
		public Obj_Brain_Generic (object parent):
			base(parent, 703, 65536u, "Brain Generic")
		{
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: Brain, hardware and firmware versions ";
	
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
			// The order of these blocks fixes the dictionary keys; moving one block renumbers
			// every later entry.
			SV_Brain_HardwareVersion sv_0 = new SV_Brain_HardwareVersion (this);
		    m_SV_Brain_HardwareVersion = sv_0;
		    StateVariables.Add(sv_0);
			m_SVsDict.Add(0, sv_0);
			
			SV_Brain_FirmwareVersion sv_1 = new SV_Brain_FirmwareVersion (this);
		    m_SV_Brain_FirmwareVersion = sv_1;
		    StateVariables.Add(sv_1);
			m_SVsDict.Add(1, sv_1);
			
			SV_Brain_RF_HardwareVersion sv_2 = new SV_Brain_RF_HardwareVersion (this);
		    m_SV_Brain_RF_HardwareVersion = sv_2;
		    StateVariables.Add(sv_2);
			m_SVsDict.Add(2, sv_2);
			
			SV_Brain_RF_FirmwareVersion sv_3 = new SV_Brain_RF_FirmwareVersion (this);
		    m_SV_Brain_RF_FirmwareVersion = sv_3;
		    StateVariables.Add(sv_3);
			m_SVsDict.Add(3, sv_3);
			
		}//Init

		/// <summary>
		/// The guard keeps a repeated call from touching a null dictionary; base.Dispose runs on
		/// every call.
		/// </summary>
		public override void Dispose()
		{
			if (m_SVsDict != null)
			{
				m_SVsDict.Clear();
				m_SVsDict = null;
			}
		    base.Dispose();
		}
	}//Obj_Brain_Generic
}//ns

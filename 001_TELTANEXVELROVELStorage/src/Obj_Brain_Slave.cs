/*
 * Builds the Brain Slave object, with class id 706 and address 65536, holding four state
 * variables: audio level 0, frequency 1, Led6 2 and device state 3. Each takes this object as its
 * parent and is kept in a typed property, the inherited StateVariables list and SVsDict. The keys
 * are local to each object: Led6 is key 10 in Obj_Brain_Device but key 2 here, so a key has
 * meaning only together with the object that owns it.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// Brain slave, audio level, frequency, LED and device state; registered under indices 0 to 3 in SVsDict, in creation order.
	/// </summary>
	public class Obj_Brain_Slave: MelmevioObject
	{
		[Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
				
		/// <summary>
		/// The keys run from 0 to 3 in creation order within this object only.
		/// </summary>
		Dictionary<Int32, HodgeSV> m_SVsDict;
		[Browsable (false)]
		[ReadOnly(true)]
		public Dictionary<Int32, HodgeSV> SVsDict
		{
			get { return m_SVsDict; }
			private set { m_SVsDict = value;}
		}
		
		SV_BrainSlave_AudioLevel_1 m_SV_BrainSlave_AudioLevel_1;
		[Browsable(false)]
		public SV_BrainSlave_AudioLevel_1 SV_BrainSlave_AudioLevel_1
		{
			get {return m_SV_BrainSlave_AudioLevel_1;} 
			set {m_SV_BrainSlave_AudioLevel_1 = value;}
		}
		SV_BrainSlave_Frequency m_SV_BrainSlave_Frequency;
		[Browsable(false)]
		public SV_BrainSlave_Frequency SV_BrainSlave_Frequency
		{
			get {return m_SV_BrainSlave_Frequency;} 
			set {m_SV_BrainSlave_Frequency = value;}
		}
		SV_BrainSlave_Led6 m_SV_BrainSlave_Led6;
		[Browsable(false)]
		public SV_BrainSlave_Led6 SV_BrainSlave_Led6
		{
			get {return m_SV_BrainSlave_Led6;} 
			set {m_SV_BrainSlave_Led6 = value;}
		}
		SV_BrainSlave_DeviceState m_SV_BrainSlave_DeviceState;
		[Browsable(false)]
		public SV_BrainSlave_DeviceState SV_BrainSlave_DeviceState
		{
			get {return m_SV_BrainSlave_DeviceState;} 
			set {m_SV_BrainSlave_DeviceState = value;}
		}
		
		/// <summary>
		/// Class id 706 and address 65536 reach the base before any state variable is created with
		/// this as its parent.
		/// </summary>
		public Obj_Brain_Slave (object parent):
			base(parent, 706, 65536u, "Brain Slave")
		{
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: Brain slave, audio level, frequency, LED and device state ";
	
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
			SV_BrainSlave_AudioLevel_1 sv_0 = new SV_BrainSlave_AudioLevel_1 (this);
		    m_SV_BrainSlave_AudioLevel_1 = sv_0;
		    StateVariables.Add(sv_0);
			m_SVsDict.Add(0, sv_0);
			
			SV_BrainSlave_Frequency sv_1 = new SV_BrainSlave_Frequency (this);
		    m_SV_BrainSlave_Frequency = sv_1;
		    StateVariables.Add(sv_1);
			m_SVsDict.Add(1, sv_1);
			
			SV_BrainSlave_Led6 sv_2 = new SV_BrainSlave_Led6 (this);
		    m_SV_BrainSlave_Led6 = sv_2;
		    StateVariables.Add(sv_2);
			m_SVsDict.Add(2, sv_2);
			
			SV_BrainSlave_DeviceState sv_3 = new SV_BrainSlave_DeviceState (this);
		    m_SV_BrainSlave_DeviceState = sv_3;
		    StateVariables.Add(sv_3);
			m_SVsDict.Add(3, sv_3);
			
		}//Init

		/// <summary>
		/// Empties and nulls the dictionary only if it is still set, then always calls
		/// base.Dispose.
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
	}//Obj_Brain_Slave
}//ns

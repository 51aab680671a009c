/*
 * Builds the UDD object that holds the firmware download state as six state variables: progress,
 * error flag, timer, baud rate, Stammnummer and active SA. Each is created with this object as
 * parent, kept in its own field for typed access, added to the inherited StateVariables list and
 * stored in SVsDict under keys 0 to 5 in creation order. Dispose clears and drops the dictionary
 * before the base cleanup runs.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// UDD, the firmware download state; registered under indices 0 to 5 in SVsDict, in creation order.
	/// </summary>
	public class Obj_UDD_General: ObjClassUDDGeneral
	{
		[Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
				
		Dictionary<Int32, HodgeSV> m_SVsDict;
		[Browsable (false)]
		[ReadOnly(true)]
		public Dictionary<Int32, HodgeSV> SVsDict
		{
			get { return m_SVsDict; }
			private set { m_SVsDict = value;}
		}
		
		SV_UDD_Progress m_SV_UDD_Progress;
		[Browsable(false)]
		public SV_UDD_Progress SV_UDD_Progress
		{
			get {return m_SV_UDD_Progress;} 
			set {m_SV_UDD_Progress = value;}
		}
		SV_UDD_Errorflag m_SV_UDD_Errorflag;
		[Browsable(false)]
		public SV_UDD_Errorflag SV_UDD_Errorflag
		{
			get {return m_SV_UDD_Errorflag;} 
			set {m_SV_UDD_Errorflag = value;}
		}
		SV_UDD_Timer m_SV_UDD_Timer;
		[Browsable(false)]
		public SV_UDD_Timer SV_UDD_Timer
		{
			get {return m_SV_UDD_Timer;} 
			set {m_SV_UDD_Timer = value;}
		}
		SV_UDD_Baudrate m_SV_UDD_Baudrate;
		[Browsable(false)]
		public SV_UDD_Baudrate SV_UDD_Baudrate
		{
			get {return m_SV_UDD_Baudrate;} 
			set {m_SV_UDD_Baudrate = value;}
		}
		SV_UDD_Stammnummer m_SV_UDD_Stammnummer;
		[Browsable(false)]
		public SV_UDD_Stammnummer SV_UDD_Stammnummer
		{
			get {return m_SV_UDD_Stammnummer;} 
			set {m_SV_UDD_Stammnummer = value;}
		}
		SV_UDD_ActiveSA m_SV_UDD_ActiveSA;
		[Browsable(false)]
		public SV_UDD_ActiveSA SV_UDD_ActiveSA
		{
			get {return m_SV_UDD_ActiveSA;} 
			set {m_SV_UDD_ActiveSA = value;}
		}
		
		public Obj_UDD_General (object parent):
			base(parent, 65536u, "UDD General")
		{
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: UDD, the firmware download state ";
	
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
			// sv_0 to sv_5 go into both collections in the same order; moving a block changes its
			// SVsDict key, and reusing a key makes Add throw.
			SV_UDD_Progress sv_0 = new SV_UDD_Progress (this);
		    m_SV_UDD_Progress = sv_0;
		    StateVariables.Add(sv_0);
			m_SVsDict.Add(0, sv_0);
			
			SV_UDD_Errorflag sv_1 = new SV_UDD_Errorflag (this);
		    m_SV_UDD_Errorflag = sv_1;
		    StateVariables.Add(sv_1);
			m_SVsDict.Add(1, sv_1);
			
			SV_UDD_Timer sv_2 = new SV_UDD_Timer (this);
		    m_SV_UDD_Timer = sv_2;
		    StateVariables.Add(sv_2);
			m_SVsDict.Add(2, sv_2);
			
			SV_UDD_Baudrate sv_3 = new SV_UDD_Baudrate (this);
		    m_SV_UDD_Baudrate = sv_3;
		    StateVariables.Add(sv_3);
			m_SVsDict.Add(3, sv_3);
			
			SV_UDD_Stammnummer sv_4 = new SV_UDD_Stammnummer (this);
		    m_SV_UDD_Stammnummer = sv_4;
		    StateVariables.Add(sv_4);
			m_SVsDict.Add(4, sv_4);
			
			SV_UDD_ActiveSA sv_5 = new SV_UDD_ActiveSA (this);
		    m_SV_UDD_ActiveSA = sv_5;
		    StateVariables.Add(sv_5);
			m_SVsDict.Add(5, sv_5);
			
		}//Init

		/// <summary>
		/// The null check makes a repeated Dispose skip the dictionary step; the typed fields still
		/// point to their SVs afterwards.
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
	}//Obj_UDD_General
}//ns

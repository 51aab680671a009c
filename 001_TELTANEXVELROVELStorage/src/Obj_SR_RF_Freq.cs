/*
 * Builds the SR RF Freq object on ObjClassSR4000RFFreq at address 196608, with no class id passed
 * here, holding six state variables: the RF frequency under key 0, frequency blocks 1 to 4 under
 * keys 1 to 4, and the active block under key 5. Each is created with this object as its parent,
 * kept in a typed property, added to the inherited StateVariables list and registered in SVsDict.
 * Dispose empties and nulls SVsDict before the base dispose.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// SR4000/4500 RF frequency and frequency blocks; registered under indices 0 to 5 in SVsDict, in creation order.
	/// </summary>
	public class Obj_SR_RF_Freq: ObjClassSR4000RFFreq
	{
		[Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
				
		/// <summary>
		/// Keys 0 to 5 follow constructor order; the lookup is null after Dispose.
		/// </summary>
		Dictionary<Int32, HodgeSV> m_SVsDict;
		[Browsable (false)]
		[ReadOnly(true)]
		public Dictionary<Int32, HodgeSV> SVsDict
		{
			get { return m_SVsDict; }
			private set { m_SVsDict = value;}
		}
		
		SV_SR_RF_Freq m_SV_SR_RF_Freq;
		[Browsable(false)]
		public SV_SR_RF_Freq SV_SR_RF_Freq
		{
			get {return m_SV_SR_RF_Freq;} 
			set {m_SV_SR_RF_Freq = value;}
		}
		SV_SR_RF_FBlock1 m_SV_SR_RF_FBlock1;
		[Browsable(false)]
		public SV_SR_RF_FBlock1 SV_SR_RF_FBlock1
		{
			get {return m_SV_SR_RF_FBlock1;} 
			set {m_SV_SR_RF_FBlock1 = value;}
		}
		SV_SR_RF_FBlock2 m_SV_SR_RF_FBlock2;
		[Browsable(false)]
		public SV_SR_RF_FBlock2 SV_SR_RF_FBlock2
		{
			get {return m_SV_SR_RF_FBlock2;} 
			set {m_SV_SR_RF_FBlock2 = value;}
		}
		SV_SR_RF_FBlock3 m_SV_SR_RF_FBlock3;
		[Browsable(false)]
		public SV_SR_RF_FBlock3 SV_SR_RF_FBlock3
		{
			get {return m_SV_SR_RF_FBlock3;} 
			set {m_SV_SR_RF_FBlock3 = value;}
		}
		SV_SR_RF_FBlock4 m_SV_SR_RF_FBlock4;
		[Browsable(false)]
		public SV_SR_RF_FBlock4 SV_SR_RF_FBlock4
		{
			get {return m_SV_SR_RF_FBlock4;} 
			set {m_SV_SR_RF_FBlock4 = value;}
		}
		/// <summary>
		/// Registered last, under key 5, after the four blocks it sits beside.
		/// </summary>
		SV_SR_RF_active_FBlock m_SV_SR_RF_active_FBlock;
		[Browsable(false)]
		public SV_SR_RF_active_FBlock SV_SR_RF_active_FBlock
		{
			get {return m_SV_SR_RF_active_FBlock;} 
			set {m_SV_SR_RF_active_FBlock = value;}
		}
		
		public Obj_SR_RF_Freq (object parent):
			base(parent, 196608u, "SR RF Freq")
		{
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: SR4000/4500 RF frequency and frequency blocks ";
	
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
			// The block numbers in the names match their keys only because the frequency comes
			// first: FBlock1 is key 1 and FBlock4 is key 4. Moving the frequency block would break
			// that match.
			SV_SR_RF_Freq sv_0 = new SV_SR_RF_Freq (this);
		    m_SV_SR_RF_Freq = sv_0;
		    StateVariables.Add(sv_0);
			m_SVsDict.Add(0, sv_0);
			
			SV_SR_RF_FBlock1 sv_1 = new SV_SR_RF_FBlock1 (this);
		    m_SV_SR_RF_FBlock1 = sv_1;
		    StateVariables.Add(sv_1);
			m_SVsDict.Add(1, sv_1);
			
			SV_SR_RF_FBlock2 sv_2 = new SV_SR_RF_FBlock2 (this);
		    m_SV_SR_RF_FBlock2 = sv_2;
		    StateVariables.Add(sv_2);
			m_SVsDict.Add(2, sv_2);
			
			SV_SR_RF_FBlock3 sv_3 = new SV_SR_RF_FBlock3 (this);
		    m_SV_SR_RF_FBlock3 = sv_3;
		    StateVariables.Add(sv_3);
			m_SVsDict.Add(3, sv_3);
			
			SV_SR_RF_FBlock4 sv_4 = new SV_SR_RF_FBlock4 (this);
		    m_SV_SR_RF_FBlock4 = sv_4;
		    StateVariables.Add(sv_4);
			m_SVsDict.Add(4, sv_4);
			
			SV_SR_RF_active_FBlock sv_5 = new SV_SR_RF_active_FBlock (this);
		    m_SV_SR_RF_active_FBlock = sv_5;
		    StateVariables.Add(sv_5);
			m_SVsDict.Add(5, sv_5);
			
		}//Init

		/// <summary>
		/// Clears and nulls the dictionary if it is still set, then always hands over to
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
	}//Obj_SR_RF_Freq
}//ns

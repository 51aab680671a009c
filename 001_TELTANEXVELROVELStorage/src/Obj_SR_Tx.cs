/*
 * Builds the SR4000/4500 transmitter object with four state variables for frequency, RPT, gain and
 * status. The constructor creates each one with this object as parent, keeps it in a typed field,
 * adds it to the inherited StateVariables list and stores it in SVsDict under keys 0 to 3 in that
 * order. Dispose clears the dictionary and then runs the base cleanup.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// SR4000/4500 transmitter; registered under indices 0 to 3 in SVsDict, in creation order.
	/// </summary>
	public class Obj_SR_Tx: ObjClassSR4000Tx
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
		
		SV_SR_Tx_Freq m_SV_SR_Tx_Freq;
		[Browsable(false)]
		public SV_SR_Tx_Freq SV_SR_Tx_Freq
		{
			get {return m_SV_SR_Tx_Freq;} 
			// Assigning through a typed setter replaces only the field; SVsDict and StateVariables
			// keep the SV the constructor created.
			set {m_SV_SR_Tx_Freq = value;}
		}
		SV_SR_Tx_RPT m_SV_SR_Tx_RPT;
		[Browsable(false)]
		public SV_SR_Tx_RPT SV_SR_Tx_RPT
		{
			get {return m_SV_SR_Tx_RPT;} 
			set {m_SV_SR_Tx_RPT = value;}
		}
		SV_SR_Tx_Gain m_SV_SR_Tx_Gain;
		[Browsable(false)]
		public SV_SR_Tx_Gain SV_SR_Tx_Gain
		{
			get {return m_SV_SR_Tx_Gain;} 
			set {m_SV_SR_Tx_Gain = value;}
		}
		SV_SR_Tx_Status m_SV_SR_Tx_Status;
		[Browsable(false)]
		public SV_SR_Tx_Status SV_SR_Tx_Status
		{
			get {return m_SV_SR_Tx_Status;} 
			set {m_SV_SR_Tx_Status = value;}
		}
		
		public Obj_SR_Tx (object parent):
			base(parent, 393216u, "SR Tx")
		{
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: SR4000/4500 transmitter ";
	
			// Dictionary.Add throws on a repeated key, so a further SV would need the next unused
			// key, here 4.
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
			SV_SR_Tx_Freq sv_0 = new SV_SR_Tx_Freq (this);
		    m_SV_SR_Tx_Freq = sv_0;
		    StateVariables.Add(sv_0);
			m_SVsDict.Add(0, sv_0);
			
			SV_SR_Tx_RPT sv_1 = new SV_SR_Tx_RPT (this);
		    m_SV_SR_Tx_RPT = sv_1;
		    StateVariables.Add(sv_1);
			m_SVsDict.Add(1, sv_1);
			
			SV_SR_Tx_Gain sv_2 = new SV_SR_Tx_Gain (this);
		    m_SV_SR_Tx_Gain = sv_2;
		    StateVariables.Add(sv_2);
			m_SVsDict.Add(2, sv_2);
			
			SV_SR_Tx_Status sv_3 = new SV_SR_Tx_Status (this);
		    m_SV_SR_Tx_Status = sv_3;
		    StateVariables.Add(sv_3);
			m_SVsDict.Add(3, sv_3);
			
		}//Init

		public override void Dispose()
		{
			if (m_SVsDict != null)
			{
				m_SVsDict.Clear();
				m_SVsDict = null;
			}
		    base.Dispose();
		}
	}//Obj_SR_Tx
}//ns

/*
 * Builds the SR RF object on ObjClassSR4000RF at address 131072, with no class id passed here,
 * holding five state variables: antenna mode 0, squelch level 1, RF status 2, RF control 3 and
 * squelch entry 4. Each is created with this object as its parent, kept in a typed property, added
 * to the inherited StateVariables list and registered in SVsDict under its creation index. Dispose
 * empties and nulls SVsDict before the base dispose.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// SR4000/4500 RF, antenna mode, squelch and RF status; registered under indices 0 to 4 in SVsDict, in creation order.
	/// </summary>
	public class Obj_SR_RF: ObjClassSR4000RF
	{
		[Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
				
		/// <summary>
		/// Keys 0 to 4 follow constructor order; the lookup is null after Dispose.
		/// </summary>
		Dictionary<Int32, HodgeSV> m_SVsDict;
		[Browsable (false)]
		[ReadOnly(true)]
		public Dictionary<Int32, HodgeSV> SVsDict
		{
			get { return m_SVsDict; }
			private set { m_SVsDict = value;}
		}
		
		SV_SR_RF_AntMode m_SV_SR_RF_AntMode;
		[Browsable(false)]
		public SV_SR_RF_AntMode SV_SR_RF_AntMode
		{
			get {return m_SV_SR_RF_AntMode;} 
			set {m_SV_SR_RF_AntMode = value;}
		}
		SV_SR_RF_SquelchLevel m_SV_SR_RF_SquelchLevel;
		[Browsable(false)]
		public SV_SR_RF_SquelchLevel SV_SR_RF_SquelchLevel
		{
			get {return m_SV_SR_RF_SquelchLevel;} 
			set {m_SV_SR_RF_SquelchLevel = value;}
		}
		SV_SR_RF_Status m_SV_SR_RF_Status;
		[Browsable(false)]
		public SV_SR_RF_Status SV_SR_RF_Status
		{
			get {return m_SV_SR_RF_Status;} 
			set {m_SV_SR_RF_Status = value;}
		}
		SV_SR_RF_Control m_SV_SR_RF_Control;
		[Browsable(false)]
		public SV_SR_RF_Control SV_SR_RF_Control
		{
			get {return m_SV_SR_RF_Control;} 
			set {m_SV_SR_RF_Control = value;}
		}
		SV_SR_RF_SQ_Entry m_SV_SR_RF_SQ_Entry;
		[Browsable(false)]
		public SV_SR_RF_SQ_Entry SV_SR_RF_SQ_Entry
		{
			get {return m_SV_SR_RF_SQ_Entry;} 
			set {m_SV_SR_RF_SQ_Entry = value;}
		}
		
		public Obj_SR_RF (object parent):
			base(parent, 131072u, "SR RF")
		{
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: SR4000/4500 RF, antenna mode, squelch and RF status ";
	
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
			// Each block creates, stores, lists and registers one variable; inserting a new block
			// in the middle shifts the keys of every block after it.
			SV_SR_RF_AntMode sv_0 = new SV_SR_RF_AntMode (this);
		    m_SV_SR_RF_AntMode = sv_0;
		    StateVariables.Add(sv_0);
			m_SVsDict.Add(0, sv_0);
			
			SV_SR_RF_SquelchLevel sv_1 = new SV_SR_RF_SquelchLevel (this);
		    m_SV_SR_RF_SquelchLevel = sv_1;
		    StateVariables.Add(sv_1);
			m_SVsDict.Add(1, sv_1);
			
			SV_SR_RF_Status sv_2 = new SV_SR_RF_Status (this);
		    m_SV_SR_RF_Status = sv_2;
		    StateVariables.Add(sv_2);
			m_SVsDict.Add(2, sv_2);
			
			SV_SR_RF_Control sv_3 = new SV_SR_RF_Control (this);
		    m_SV_SR_RF_Control = sv_3;
		    StateVariables.Add(sv_3);
			m_SVsDict.Add(3, sv_3);
			
			SV_SR_RF_SQ_Entry sv_4 = new SV_SR_RF_SQ_Entry (this);
		    m_SV_SR_RF_SQ_Entry = sv_4;
		    StateVariables.Add(sv_4);
			m_SVsDict.Add(4, sv_4);
			
		}//Init

		/// <summary>
		/// Once this runs, SVsDict reads null while the typed properties keep their instances;
		/// base.Dispose runs on every call.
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
	}//Obj_SR_RF
}//ns

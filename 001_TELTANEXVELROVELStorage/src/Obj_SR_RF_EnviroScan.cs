/*
 * Builds the SR RF EnviroScan object on ObjClassSR4000RFEnviroScan at address 327680, with no
 * class id passed here, holding two state variables: the scan frequency under key 0 and the scan
 * level under key 1. Both take this object as their parent and are kept in typed properties, the
 * inherited StateVariables list and SVsDict. Dispose empties and nulls SVsDict, then disposes the
 * base.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// SR4000/4500 environment scan; registered under indices 0 to 1 in SVsDict, in creation order.
	/// </summary>
	public class Obj_SR_RF_EnviroScan: ObjClassSR4000RFEnviroScan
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
		
		SV_SR_RF_EnviroFreq m_SV_SR_RF_EnviroFreq;
		[Browsable(false)]
		public SV_SR_RF_EnviroFreq SV_SR_RF_EnviroFreq
		{
			get {return m_SV_SR_RF_EnviroFreq;} 
			set {m_SV_SR_RF_EnviroFreq = value;}
		}
		SV_SR_RF_EnviroLevel m_SV_SR_RF_EnviroLevel;
		[Browsable(false)]
		public SV_SR_RF_EnviroLevel SV_SR_RF_EnviroLevel
		{
			get {return m_SV_SR_RF_EnviroLevel;} 
			set {m_SV_SR_RF_EnviroLevel = value;}
		}
		
		public Obj_SR_RF_EnviroScan (object parent):
			base(parent, 327680u, "SR RF EnviroScan")
		{
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: SR4000/4500 environment scan ";
	
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
			// The frequency is registered before the level, so SVsDict[0] is the frequency and
			// SVsDict[1] is the level.
			SV_SR_RF_EnviroFreq sv_0 = new SV_SR_RF_EnviroFreq (this);
		    m_SV_SR_RF_EnviroFreq = sv_0;
		    StateVariables.Add(sv_0);
			m_SVsDict.Add(0, sv_0);
			
			SV_SR_RF_EnviroLevel sv_1 = new SV_SR_RF_EnviroLevel (this);
		    m_SV_SR_RF_EnviroLevel = sv_1;
		    StateVariables.Add(sv_1);
			m_SVsDict.Add(1, sv_1);
			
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
	}//Obj_SR_RF_EnviroScan
}//ns

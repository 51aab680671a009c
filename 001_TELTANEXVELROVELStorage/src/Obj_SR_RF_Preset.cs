/*
 * Builds the SR4000/4500 frequency preset object and its single preset info state variable, which
 * the constructor registers both in the inherited StateVariables list and under key 0 in SVsDict.
 * Dispose empties that dictionary before the base cleanup runs.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// SR4000/4500 frequency preset; registered under indices 0 to 0 in SVsDict, in creation order.
	/// </summary>
	public class Obj_SR_RF_Preset: ObjClassSR4000RFPreset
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
		
		SV_SR_RF_PresetInfo m_SV_SR_RF_PresetInfo;
		[Browsable(false)]
		public SV_SR_RF_PresetInfo SV_SR_RF_PresetInfo
		{
			get {return m_SV_SR_RF_PresetInfo;} 
			set {m_SV_SR_RF_PresetInfo = value;}
		}
		
		public Obj_SR_RF_Preset (object parent):
			base(parent, 262144u, "SR RF Preset")
		{
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: SR4000/4500 frequency preset ";
	
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
			// The SV receives this object as its parent while this constructor is still running;
			// the base constructor has already run by this point.
			SV_SR_RF_PresetInfo sv_0 = new SV_SR_RF_PresetInfo (this);
		    m_SV_SR_RF_PresetInfo = sv_0;
		    StateVariables.Add(sv_0);
			m_SVsDict.Add(0, sv_0);
			
		}//Init

		/// <summary>
		/// A second call finds m_SVsDict null and goes straight to base.Dispose; after the first
		/// call, SVsDict returns null.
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
	}//Obj_SR_RF_Preset
}//ns

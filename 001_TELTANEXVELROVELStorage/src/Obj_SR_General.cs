/*
 * Builds the SR General object on ObjClassSR4000General at address 65536, with no class id passed
 * here, and gives it one state variable, the status display, under key 0. That variable takes this
 * object as its parent and is kept in a typed property, the inherited StateVariables list and
 * SVsDict. Dispose clears and nulls SVsDict before the base dispose.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// SR4000/4500, holding the display status; registered under indices 0 to 0 in SVsDict, in creation order.
	/// </summary>
	public class Obj_SR_General: ObjClassSR4000General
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
		
		SV_SR_StatusDisplay m_SV_SR_StatusDisplay;
		[Browsable(false)]
		public SV_SR_StatusDisplay SV_SR_StatusDisplay
		{
			get {return m_SV_SR_StatusDisplay;} 
			set {m_SV_SR_StatusDisplay = value;}
		}
		
		public Obj_SR_General (object parent):
			base(parent, 65536u, "SR General")
		{
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: SR4000/4500, holding the display status ";
	
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
			SV_SR_StatusDisplay sv_0 = new SV_SR_StatusDisplay (this);
		    m_SV_SR_StatusDisplay = sv_0;
		    StateVariables.Add(sv_0);
			m_SVsDict.Add(0, sv_0);
			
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
	}//Obj_SR_General
}//ns

/*
 * Builds the SR Audio object on ObjClassSR4000Audio with address 458752 and its name; no class id
 * is passed here. It has no state variables of its own, so SVsDict stays empty until Dispose
 * clears it, sets it to null and disposes the base.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// SR4000/4500 audio; no state variables of its own, in creation order.
	/// </summary>
	public class Obj_SR_Audio: ObjClassSR4000Audio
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
		
		
		public Obj_SR_Audio (object parent):
			base(parent, 458752u, "SR Audio")
		{
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: SR4000/4500 audio ";
	
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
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
	}//Obj_SR_Audio
}//ns

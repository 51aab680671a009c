/*
 * Builds the IVM General object on ObjClassIVM4General, passing only the parent, address 65536 and
 * the name; no class id is passed here. It adds no state variables of its own, so SVsDict stays
 * empty until Dispose clears it, sets it to null and disposes the base.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// IVM4 general; no state variables of its own, in creation order.
	/// </summary>
	public class Obj_IVM_General: ObjClassIVM4General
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
		
		
		public Obj_IVM_General (object parent):
			base(parent, 65536u, "IVM General")
		{
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: IVM4 general ";
	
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
	}//Obj_IVM_General
}//ns

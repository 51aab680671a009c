/*
 * Builds the McFly Channel 1 Settings object, with class id 216 and address 65536, holding two
 * state variables: frequency under key 0 and name under key 1. Each is created with this object as
 * its parent and is also kept in a typed property and the inherited StateVariables list. Dispose
 * empties and nulls SVsDict, then disposes the base.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// McFly channel 1, frequency and name; registered under indices 0 to 1 in SVsDict, in creation order.
	/// </summary>
	public class Obj_McFly_Channel_1_Settings: MelmevioObject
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
		
		SV_Frequency m_SV_Frequency;
		[Browsable(false)]
		public SV_Frequency SV_Frequency
		{
			get {return m_SV_Frequency;} 
			set {m_SV_Frequency = value;}
		}
		SV_Name m_SV_Name;
		[Browsable(false)]
		public SV_Name SV_Name
		{
			get {return m_SV_Name;} 
			set {m_SV_Name = value;}
		}
		
		public Obj_McFly_Channel_1_Settings (object parent):
			base(parent, 216, 65536u, "McFly Channel 1 Settings")
		{
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: McFly channel 1, frequency and name ";
	
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
			// The frequency block comes first, so it holds key 0; swapping the two blocks swaps
			// their keys.
			SV_Frequency sv_0 = new SV_Frequency (this);
		    m_SV_Frequency = sv_0;
		    StateVariables.Add(sv_0);
			m_SVsDict.Add(0, sv_0);
			
			SV_Name sv_1 = new SV_Name (this);
		    m_SV_Name = sv_1;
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
	}//Obj_McFly_Channel_1_Settings
}//ns

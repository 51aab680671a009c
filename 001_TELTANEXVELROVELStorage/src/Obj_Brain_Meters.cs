/*
 * Builds the Brain Meters object, with class id 705 and address 196608, holding two state
 * variables: audio level under key 0 and debug status under key 1. Both take this object as their
 * parent and go into a typed property, the inherited StateVariables list and SVsDict. Dispose
 * empties and nulls SVsDict before the base dispose.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// Brain, audio level and debug status; registered under indices 0 to 1 in SVsDict, in creation order.
	/// </summary>
	public class Obj_Brain_Meters: MelmevioObject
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
		
		SV_Brain_AudioLevel_1 m_SV_Brain_AudioLevel_1;
		[Browsable(false)]
		public SV_Brain_AudioLevel_1 SV_Brain_AudioLevel_1
		{
			get {return m_SV_Brain_AudioLevel_1;} 
			set {m_SV_Brain_AudioLevel_1 = value;}
		}
		SV_Brain_Debug_Status m_SV_Brain_Debug_Status;
		[Browsable(false)]
		public SV_Brain_Debug_Status SV_Brain_Debug_Status
		{
			get {return m_SV_Brain_Debug_Status;} 
			set {m_SV_Brain_Debug_Status = value;}
		}
		
		public Obj_Brain_Meters (object parent):
			base(parent, 705, 196608u, "Brain Meters")
		{
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: Brain, audio level and debug status ";
	
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
			// This is created and registered before the debug status, which is why it holds key 0.
			SV_Brain_AudioLevel_1 sv_0 = new SV_Brain_AudioLevel_1 (this);
		    m_SV_Brain_AudioLevel_1 = sv_0;
		    StateVariables.Add(sv_0);
			m_SVsDict.Add(0, sv_0);
			
			SV_Brain_Debug_Status sv_1 = new SV_Brain_Debug_Status (this);
		    m_SV_Brain_Debug_Status = sv_1;
		    StateVariables.Add(sv_1);
			m_SVsDict.Add(1, sv_1);
			
		}//Init

		/// <summary>
		/// Afterwards SVsDict reads null, and a second call skips the clearing step.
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
	}//Obj_Brain_Meters
}//ns

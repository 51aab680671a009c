/*
 * Builds the Brain Device object with class id 704 and address 131072 under the given parent, and
 * fills it with fifteen state variables. The constructor creates each one with this object as its
 * parent, keeps it in a typed property, adds it to the inherited StateVariables collection and
 * registers it in SVsDict under its creation index, so key 0 is LedButton1 and key 14 is
 * DeviceState. Dispose empties and drops SVsDict before handing over to the base class.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// Brain, LEDs, buttons, frequency and device state; registered under indices 0 to 14 in SVsDict, in creation order.
	/// </summary>
	public class Obj_Brain_Device: MelmevioObject
	{
		/// <summary>
		/// Returns the same fixed text as every other object class in this set; Browsable(false)
		/// keeps it out of the properties grid.
		/// </summary>
		[Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
				
		/// <summary>
		/// Maps each state variable's creation index to its instance; it reads null once Dispose
		/// has run, so callers must check for null.
		/// </summary>
		Dictionary<Int32, HodgeSV> m_SVsDict;
		/// <summary>
		/// ReadOnly(true) and the private setter stop the grid and outside code from swapping the
		/// dictionary, but entries can still be added or removed through the returned reference.
		/// </summary>
		[Browsable (false)]
		[ReadOnly(true)]
		public Dictionary<Int32, HodgeSV> SVsDict
		{
			get { return m_SVsDict; }
			private set { m_SVsDict = value;}
		}
		
		/// <summary>
		/// Typed shortcut to the instance under key 0; the public setter replaces only this
		/// reference, not the SVsDict entry or the StateVariables member.
		/// </summary>
		SV_Brain_LedButton1 m_SV_Brain_LedButton1;
		[Browsable(false)]
		public SV_Brain_LedButton1 SV_Brain_LedButton1
		{
			get {return m_SV_Brain_LedButton1;} 
			set {m_SV_Brain_LedButton1 = value;}
		}
		SV_Brain_LedButton2 m_SV_Brain_LedButton2;
		[Browsable(false)]
		public SV_Brain_LedButton2 SV_Brain_LedButton2
		{
			get {return m_SV_Brain_LedButton2;} 
			set {m_SV_Brain_LedButton2 = value;}
		}
		SV_Brain_LedButton3 m_SV_Brain_LedButton3;
		[Browsable(false)]
		public SV_Brain_LedButton3 SV_Brain_LedButton3
		{
			get {return m_SV_Brain_LedButton3;} 
			set {m_SV_Brain_LedButton3 = value;}
		}
		SV_Brain_Led1 m_SV_Brain_Led1;
		[Browsable(false)]
		public SV_Brain_Led1 SV_Brain_Led1
		{
			get {return m_SV_Brain_Led1;} 
			set {m_SV_Brain_Led1 = value;}
		}
		SV_Brain_Led2 m_SV_Brain_Led2;
		[Browsable(false)]
		public SV_Brain_Led2 SV_Brain_Led2
		{
			get {return m_SV_Brain_Led2;} 
			set {m_SV_Brain_Led2 = value;}
		}
		SV_Brain_Led3 m_SV_Brain_Led3;
		[Browsable(false)]
		public SV_Brain_Led3 SV_Brain_Led3
		{
			get {return m_SV_Brain_Led3;} 
			set {m_SV_Brain_Led3 = value;}
		}
		/// <summary>
		/// Key 6. The keys follow constructor order, not the digits in the names: Led4 to Led6 and
		/// LedButton4 to LedButton6 come after Frequency, at keys 8 to 13.
		/// </summary>
		SV_Brain_Debug_Text m_SV_Brain_Debug_Text;
		[Browsable(false)]
		public SV_Brain_Debug_Text SV_Brain_Debug_Text
		{
			get {return m_SV_Brain_Debug_Text;} 
			set {m_SV_Brain_Debug_Text = value;}
		}
		SV_Brain_Frequency m_SV_Brain_Frequency;
		[Browsable(false)]
		public SV_Brain_Frequency SV_Brain_Frequency
		{
			get {return m_SV_Brain_Frequency;} 
			set {m_SV_Brain_Frequency = value;}
		}
		SV_Brain_Led4 m_SV_Brain_Led4;
		[Browsable(false)]
		public SV_Brain_Led4 SV_Brain_Led4
		{
			get {return m_SV_Brain_Led4;} 
			set {m_SV_Brain_Led4 = value;}
		}
		SV_Brain_Led5 m_SV_Brain_Led5;
		[Browsable(false)]
		public SV_Brain_Led5 SV_Brain_Led5
		{
			get {return m_SV_Brain_Led5;} 
			set {m_SV_Brain_Led5 = value;}
		}
		SV_Brain_Led6 m_SV_Brain_Led6;
		[Browsable(false)]
		public SV_Brain_Led6 SV_Brain_Led6
		{
			get {return m_SV_Brain_Led6;} 
			set {m_SV_Brain_Led6 = value;}
		}
		SV_Brain_LedButton4 m_SV_Brain_LedButton4;
		[Browsable(false)]
		public SV_Brain_LedButton4 SV_Brain_LedButton4
		{
			get {return m_SV_Brain_LedButton4;} 
			set {m_SV_Brain_LedButton4 = value;}
		}
		SV_Brain_LedButton5 m_SV_Brain_LedButton5;
		[Browsable(false)]
		public SV_Brain_LedButton5 SV_Brain_LedButton5
		{
			get {return m_SV_Brain_LedButton5;} 
			set {m_SV_Brain_LedButton5 = value;}
		}
		SV_Brain_LedButton6 m_SV_Brain_LedButton6;
		[Browsable(false)]
		public SV_Brain_LedButton6 SV_Brain_LedButton6
		{
			get {return m_SV_Brain_LedButton6;} 
			set {m_SV_Brain_LedButton6 = value;}
		}
		SV_Brain_DeviceState m_SV_Brain_DeviceState;
		[Browsable(false)]
		public SV_Brain_DeviceState SV_Brain_DeviceState
		{
			get {return m_SV_Brain_DeviceState;} 
			set {m_SV_Brain_DeviceState = value;}
		}
		
		/// <summary>
		/// The base constructor runs first, so every state variable created below receives a parent
		/// that already has its class id, address and name.
		/// </summary>
		public Obj_Brain_Device (object parent):
			base(parent, 704, 131072u, "Brain Device")
		{
			// False makes ExplorerExclude return false, so the object appears in the explorer
			// tree; Info becomes its help text.
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: Brain, LEDs, buttons, frequency and device state ";
	
			// Must exist before the first Add below; Dictionary.Add throws on a repeated key, so
			// each index may be used only once.
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
			// Every block takes the same four steps: create with this as parent, store in the
			// typed field, add to StateVariables, register under the next key. Moving a block
			// changes which instance a key returns.
			SV_Brain_LedButton1 sv_0 = new SV_Brain_LedButton1 (this);
		    m_SV_Brain_LedButton1 = sv_0;
		    StateVariables.Add(sv_0);
			m_SVsDict.Add(0, sv_0);
			
			SV_Brain_LedButton2 sv_1 = new SV_Brain_LedButton2 (this);
		    m_SV_Brain_LedButton2 = sv_1;
		    StateVariables.Add(sv_1);
			m_SVsDict.Add(1, sv_1);
			
			SV_Brain_LedButton3 sv_2 = new SV_Brain_LedButton3 (this);
		    m_SV_Brain_LedButton3 = sv_2;
		    StateVariables.Add(sv_2);
			m_SVsDict.Add(2, sv_2);
			
			SV_Brain_Led1 sv_3 = new SV_Brain_Led1 (this);
		    m_SV_Brain_Led1 = sv_3;
		    StateVariables.Add(sv_3);
			m_SVsDict.Add(3, sv_3);
			
			SV_Brain_Led2 sv_4 = new SV_Brain_Led2 (this);
		    m_SV_Brain_Led2 = sv_4;
		    StateVariables.Add(sv_4);
			m_SVsDict.Add(4, sv_4);
			
			SV_Brain_Led3 sv_5 = new SV_Brain_Led3 (this);
		    m_SV_Brain_Led3 = sv_5;
		    StateVariables.Add(sv_5);
			m_SVsDict.Add(5, sv_5);
			
			SV_Brain_Debug_Text sv_6 = new SV_Brain_Debug_Text (this);
		    m_SV_Brain_Debug_Text = sv_6;
		    StateVariables.Add(sv_6);
			m_SVsDict.Add(6, sv_6);
			
			SV_Brain_Frequency sv_7 = new SV_Brain_Frequency (this);
		    m_SV_Brain_Frequency = sv_7;
		    StateVariables.Add(sv_7);
			m_SVsDict.Add(7, sv_7);
			
			SV_Brain_Led4 sv_8 = new SV_Brain_Led4 (this);
		    m_SV_Brain_Led4 = sv_8;
		    StateVariables.Add(sv_8);
			m_SVsDict.Add(8, sv_8);
			
			SV_Brain_Led5 sv_9 = new SV_Brain_Led5 (this);
		    m_SV_Brain_Led5 = sv_9;
		    StateVariables.Add(sv_9);
			m_SVsDict.Add(9, sv_9);
			
			SV_Brain_Led6 sv_10 = new SV_Brain_Led6 (this);
		    m_SV_Brain_Led6 = sv_10;
		    StateVariables.Add(sv_10);
			m_SVsDict.Add(10, sv_10);
			
			SV_Brain_LedButton4 sv_11 = new SV_Brain_LedButton4 (this);
		    m_SV_Brain_LedButton4 = sv_11;
		    StateVariables.Add(sv_11);
			m_SVsDict.Add(11, sv_11);
			
			SV_Brain_LedButton5 sv_12 = new SV_Brain_LedButton5 (this);
		    m_SV_Brain_LedButton5 = sv_12;
		    StateVariables.Add(sv_12);
			m_SVsDict.Add(12, sv_12);
			
			SV_Brain_LedButton6 sv_13 = new SV_Brain_LedButton6 (this);
		    m_SV_Brain_LedButton6 = sv_13;
		    StateVariables.Add(sv_13);
			m_SVsDict.Add(13, sv_13);
			
			// Last entry, key 14, which leaves SVsDict with a count of 15.
			SV_Brain_DeviceState sv_14 = new SV_Brain_DeviceState (this);
		    m_SV_Brain_DeviceState = sv_14;
		    StateVariables.Add(sv_14);
			m_SVsDict.Add(14, sv_14);
			
		}//Init

		/// <summary>
		/// Clears and releases the index dictionary, then lets the base class dispose. The null
		/// check makes a second call go straight to base.Dispose. The typed properties keep their
		/// references.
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
	}//Obj_Brain_Device
}//ns

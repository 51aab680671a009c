/*
 * Builds the twenty-six state variables (SVs) for channel 2's effect settings and exposes each one
 * three ways: as a typed property, as an entry in the inherited StateVariables collection, and
 * under an integer key in SVsDict. The constructor does all of the wiring in one pass. It creates
 * each SV with this object as its owner, so a caller can reach an SV either through its property
 * or through its key, 0 to 25. Dispose empties and drops the key map before handing over to the
 * base class, and after that SVsDict reads as null.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.Resources;
	using System.ComponentModel;
	using Caliburn.Micro;
	

	/// <summary>
	/// The base constructor receives the parent, the numeric code 524288u and the display name "DSR
	/// FX CH2". StateVariables, ExplorerExcludeHelper and Info, used in the constructor below, all
	/// come from ObjClassDSR700FX.
	/// </summary>
	public class Obj_DSR_FX_CH2: ObjClassDSR700FX
	{
		/// <summary>
		/// Returns a fixed string. Browsable(false) here, as on every SV property below, keeps the
		/// member out of a PropertyGrid.
		/// </summary>
		[Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
				
		/// <summary>
		/// Map from position key to SV. Only the constructor fills it, and Dispose sets it to null.
		/// </summary>
		Dictionary<Int32, HodgeSV> m_SVsDict;
		/// <summary>
		/// ReadOnly(true) and the private setter stop the map from being replaced from outside. A
		/// caller holding the returned Dictionary can still add or remove entries in it.
		/// </summary>
		[Browsable (false)]
		[ReadOnly(true)]
		public Dictionary<Int32, HodgeSV> SVsDict
		{
			get { return m_SVsDict; }
			private set { m_SVsDict = value;}
		}
		
		/// <summary>
		/// Each SV field is set once in the constructor, to the same instance that also goes into
		/// StateVariables and SVsDict.
		/// </summary>
		SV_Profile_Name_CH2 m_SV_Profile_Name_CH2;
		[Browsable(false)]
		public SV_Profile_Name_CH2 SV_Profile_Name_CH2
		{
			get {return m_SV_Profile_Name_CH2;} 
			// These setters replace only the field. After an assignment, the property and the
			// SVsDict entry with the matching key point at different objects, and StateVariables
			// still holds the instance created in the constructor.
			set {m_SV_Profile_Name_CH2 = value;}
		}
		SV_Bypass_FX_CH2 m_SV_Bypass_FX_CH2;
		[Browsable(false)]
		public SV_Bypass_FX_CH2 SV_Bypass_FX_CH2
		{
			get {return m_SV_Bypass_FX_CH2;} 
			set {m_SV_Bypass_FX_CH2 = value;}
		}
		SV_Input_Gain_CH2 m_SV_Input_Gain_CH2;
		[Browsable(false)]
		public SV_Input_Gain_CH2 SV_Input_Gain_CH2
		{
			get {return m_SV_Input_Gain_CH2;} 
			set {m_SV_Input_Gain_CH2 = value;}
		}
		SV_Low_Cut_Active_CH2 m_SV_Low_Cut_Active_CH2;
		[Browsable(false)]
		public SV_Low_Cut_Active_CH2 SV_Low_Cut_Active_CH2
		{
			get {return m_SV_Low_Cut_Active_CH2;} 
			set {m_SV_Low_Cut_Active_CH2 = value;}
		}
		SV_Low_Cut_Frequency_CH2 m_SV_Low_Cut_Frequency_CH2;
		[Browsable(false)]
		public SV_Low_Cut_Frequency_CH2 SV_Low_Cut_Frequency_CH2
		{
			get {return m_SV_Low_Cut_Frequency_CH2;} 
			set {m_SV_Low_Cut_Frequency_CH2 = value;}
		}
		SV_EQ_Active_CH2 m_SV_EQ_Active_CH2;
		[Browsable(false)]
		public SV_EQ_Active_CH2 SV_EQ_Active_CH2
		{
			get {return m_SV_EQ_Active_CH2;} 
			set {m_SV_EQ_Active_CH2 = value;}
		}
		SV_EQ_Low_Shelf_Gain_CH2 m_SV_EQ_Low_Shelf_Gain_CH2;
		[Browsable(false)]
		public SV_EQ_Low_Shelf_Gain_CH2 SV_EQ_Low_Shelf_Gain_CH2
		{
			get {return m_SV_EQ_Low_Shelf_Gain_CH2;} 
			set {m_SV_EQ_Low_Shelf_Gain_CH2 = value;}
		}
		SV_EQ_Mid_Gain_CH2 m_SV_EQ_Mid_Gain_CH2;
		[Browsable(false)]
		public SV_EQ_Mid_Gain_CH2 SV_EQ_Mid_Gain_CH2
		{
			get {return m_SV_EQ_Mid_Gain_CH2;} 
			set {m_SV_EQ_Mid_Gain_CH2 = value;}
		}
		SV_EQ_Mid_Frequency_CH2 m_SV_EQ_Mid_Frequency_CH2;
		[Browsable(false)]
		public SV_EQ_Mid_Frequency_CH2 SV_EQ_Mid_Frequency_CH2
		{
			get {return m_SV_EQ_Mid_Frequency_CH2;} 
			set {m_SV_EQ_Mid_Frequency_CH2 = value;}
		}
		SV_EQ_High_Shelf_Gain_CH2 m_SV_EQ_High_Shelf_Gain_CH2;
		[Browsable(false)]
		public SV_EQ_High_Shelf_Gain_CH2 SV_EQ_High_Shelf_Gain_CH2
		{
			get {return m_SV_EQ_High_Shelf_Gain_CH2;} 
			set {m_SV_EQ_High_Shelf_Gain_CH2 = value;}
		}
		SV_Compressor_Active_CH2 m_SV_Compressor_Active_CH2;
		[Browsable(false)]
		public SV_Compressor_Active_CH2 SV_Compressor_Active_CH2
		{
			get {return m_SV_Compressor_Active_CH2;} 
			set {m_SV_Compressor_Active_CH2 = value;}
		}
		SV_Compressor_Threshold_CH2 m_SV_Compressor_Threshold_CH2;
		[Browsable(false)]
		public SV_Compressor_Threshold_CH2 SV_Compressor_Threshold_CH2
		{
			get {return m_SV_Compressor_Threshold_CH2;} 
			set {m_SV_Compressor_Threshold_CH2 = value;}
		}
		SV_Compressor_Ratio_CH2 m_SV_Compressor_Ratio_CH2;
		[Browsable(false)]
		public SV_Compressor_Ratio_CH2 SV_Compressor_Ratio_CH2
		{
			get {return m_SV_Compressor_Ratio_CH2;} 
			set {m_SV_Compressor_Ratio_CH2 = value;}
		}
		SV_Compressor_Makeup_Gain_CH2 m_SV_Compressor_Makeup_Gain_CH2;
		[Browsable(false)]
		public SV_Compressor_Makeup_Gain_CH2 SV_Compressor_Makeup_Gain_CH2
		{
			get {return m_SV_Compressor_Makeup_Gain_CH2;} 
			set {m_SV_Compressor_Makeup_Gain_CH2 = value;}
		}
		SV_Compressor_Attack_CH2 m_SV_Compressor_Attack_CH2;
		[Browsable(false)]
		public SV_Compressor_Attack_CH2 SV_Compressor_Attack_CH2
		{
			get {return m_SV_Compressor_Attack_CH2;} 
			set {m_SV_Compressor_Attack_CH2 = value;}
		}
		SV_Compressor_Release_CH2 m_SV_Compressor_Release_CH2;
		[Browsable(false)]
		public SV_Compressor_Release_CH2 SV_Compressor_Release_CH2
		{
			get {return m_SV_Compressor_Release_CH2;} 
			set {m_SV_Compressor_Release_CH2 = value;}
		}
		SV_Limiter_Threshold_CH2 m_SV_Limiter_Threshold_CH2;
		[Browsable(false)]
		public SV_Limiter_Threshold_CH2 SV_Limiter_Threshold_CH2
		{
			get {return m_SV_Limiter_Threshold_CH2;} 
			set {m_SV_Limiter_Threshold_CH2 = value;}
		}
		SV_Audio_Attenuator_CH2 m_SV_Audio_Attenuator_CH2;
		[Browsable(false)]
		public SV_Audio_Attenuator_CH2 SV_Audio_Attenuator_CH2
		{
			get {return m_SV_Audio_Attenuator_CH2;} 
			set {m_SV_Audio_Attenuator_CH2 = value;}
		}
		SV_Headphones_Active_CH2 m_SV_Headphones_Active_CH2;
		[Browsable(false)]
		public SV_Headphones_Active_CH2 SV_Headphones_Active_CH2
		{
			get {return m_SV_Headphones_Active_CH2;} 
			set {m_SV_Headphones_Active_CH2 = value;}
		}
		SV_Headphones_Gain_CH2 m_SV_Headphones_Gain_CH2;
		[Browsable(false)]
		public SV_Headphones_Gain_CH2 SV_Headphones_Gain_CH2
		{
			get {return m_SV_Headphones_Gain_CH2;} 
			set {m_SV_Headphones_Gain_CH2 = value;}
		}
		SV_Mute_CH2 m_SV_Mute_CH2;
		[Browsable(false)]
		public SV_Mute_CH2 SV_Mute_CH2
		{
			get {return m_SV_Mute_CH2;} 
			set {m_SV_Mute_CH2 = value;}
		}
		SV_GroundLift_CH2 m_SV_GroundLift_CH2;
		[Browsable(false)]
		public SV_GroundLift_CH2 SV_GroundLift_CH2
		{
			get {return m_SV_GroundLift_CH2;} 
			set {m_SV_GroundLift_CH2 = value;}
		}
		SV_Muted_CH2 m_SV_Muted_CH2;
		[Browsable(false)]
		public SV_Muted_CH2 SV_Muted_CH2
		{
			get {return m_SV_Muted_CH2;} 
			set {m_SV_Muted_CH2 = value;}
		}
		SV_Muted_Global_CH2 m_SV_Muted_Global_CH2;
		[Browsable(false)]
		public SV_Muted_Global_CH2 SV_Muted_Global_CH2
		{
			get {return m_SV_Muted_Global_CH2;} 
			set {m_SV_Muted_Global_CH2 = value;}
		}
		SV_AudioClip_CH2 m_SV_AudioClip_CH2;
		[Browsable(false)]
		public SV_AudioClip_CH2 SV_AudioClip_CH2
		{
			get {return m_SV_AudioClip_CH2;} 
			set {m_SV_AudioClip_CH2 = value;}
		}
		SV_Audio_Profile_Nr_CH2 m_SV_Audio_Profile_Nr_CH2;
		[Browsable(false)]
		public SV_Audio_Profile_Nr_CH2 SV_Audio_Profile_Nr_CH2
		{
			get {return m_SV_Audio_Profile_Nr_CH2;} 
			set {m_SV_Audio_Profile_Nr_CH2 = value;}
		}
		
		/// <summary>
		/// Creates, registers and keys every SV in a fixed order, and each key is the SV's position
		/// in that order. For example, SV_Profile_Name_CH2 comes first and gets key 0,
		/// SV_Bypass_FX_CH2 gets key 1, and SV_Audio_Profile_Nr_CH2 comes twenty-sixth and gets key
		/// 25.
		/// </summary>
		public Obj_DSR_FX_CH2 (object parent):
			base(parent, 524288u, "DSR FX CH2")
		{
			#region branch ObjectStruct infos
			this.ExplorerExcludeHelper = false;
			// Info is set to a single space, not to an empty string or a descriptive text.
			this.Info = " ";
			#endregion
	
			// The map has to exist before the first Add below; without this line, adding key 0
			// would throw a NullReferenceException.
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
			// Every block below follows the same four steps: construct the SV with this as owner,
			// store it in the typed field, append it to StateVariables, then add it to the map.
			// Because appends and keys advance together, the n-th SV appended to StateVariables by
			// this constructor carries key n.
			SV_Profile_Name_CH2 sv_Profile_Name_CH2 = new SV_Profile_Name_CH2 (this);
		    m_SV_Profile_Name_CH2 = sv_Profile_Name_CH2;
		    StateVariables.Add(sv_Profile_Name_CH2);						
			// Dictionary.Add throws ArgumentException on a repeated key. A new SV therefore needs
			// an unused key, and keys already used here must not be given out twice.
			m_SVsDict.Add(0, sv_Profile_Name_CH2);
			
			SV_Bypass_FX_CH2 sv_Bypass_FX_CH2 = new SV_Bypass_FX_CH2 (this);
		    m_SV_Bypass_FX_CH2 = sv_Bypass_FX_CH2;
		    StateVariables.Add(sv_Bypass_FX_CH2);						
			m_SVsDict.Add(1, sv_Bypass_FX_CH2);
			
			SV_Input_Gain_CH2 sv_Input_Gain_CH2 = new SV_Input_Gain_CH2 (this);
		    m_SV_Input_Gain_CH2 = sv_Input_Gain_CH2;
		    StateVariables.Add(sv_Input_Gain_CH2);						
			m_SVsDict.Add(2, sv_Input_Gain_CH2);
			
			SV_Low_Cut_Active_CH2 sv_Low_Cut_Active_CH2 = new SV_Low_Cut_Active_CH2 (this);
		    m_SV_Low_Cut_Active_CH2 = sv_Low_Cut_Active_CH2;
		    StateVariables.Add(sv_Low_Cut_Active_CH2);						
			m_SVsDict.Add(3, sv_Low_Cut_Active_CH2);
			
			SV_Low_Cut_Frequency_CH2 sv_Low_Cut_Frequency_CH2 = new SV_Low_Cut_Frequency_CH2 (this);
		    m_SV_Low_Cut_Frequency_CH2 = sv_Low_Cut_Frequency_CH2;
		    StateVariables.Add(sv_Low_Cut_Frequency_CH2);						
			m_SVsDict.Add(4, sv_Low_Cut_Frequency_CH2);
			
			SV_EQ_Active_CH2 sv_EQ_Active_CH2 = new SV_EQ_Active_CH2 (this);
		    m_SV_EQ_Active_CH2 = sv_EQ_Active_CH2;
		    StateVariables.Add(sv_EQ_Active_CH2);						
			// Keys 5 to 9 hold the equalizer group in the order active, low shelf gain, mid gain,
			// mid frequency and high shelf gain.
			m_SVsDict.Add(5, sv_EQ_Active_CH2);
			
			SV_EQ_Low_Shelf_Gain_CH2 sv_EQ_Low_Shelf_Gain_CH2 = new SV_EQ_Low_Shelf_Gain_CH2 (this);
		    m_SV_EQ_Low_Shelf_Gain_CH2 = sv_EQ_Low_Shelf_Gain_CH2;
		    StateVariables.Add(sv_EQ_Low_Shelf_Gain_CH2);						
			m_SVsDict.Add(6, sv_EQ_Low_Shelf_Gain_CH2);
			
			SV_EQ_Mid_Gain_CH2 sv_EQ_Mid_Gain_CH2 = new SV_EQ_Mid_Gain_CH2 (this);
		    m_SV_EQ_Mid_Gain_CH2 = sv_EQ_Mid_Gain_CH2;
		    StateVariables.Add(sv_EQ_Mid_Gain_CH2);						
			m_SVsDict.Add(7, sv_EQ_Mid_Gain_CH2);
			
			SV_EQ_Mid_Frequency_CH2 sv_EQ_Mid_Frequency_CH2 = new SV_EQ_Mid_Frequency_CH2 (this);
		    m_SV_EQ_Mid_Frequency_CH2 = sv_EQ_Mid_Frequency_CH2;
		    StateVariables.Add(sv_EQ_Mid_Frequency_CH2);						
			m_SVsDict.Add(8, sv_EQ_Mid_Frequency_CH2);
			
			SV_EQ_High_Shelf_Gain_CH2 sv_EQ_High_Shelf_Gain_CH2 = new SV_EQ_High_Shelf_Gain_CH2 (this);
		    m_SV_EQ_High_Shelf_Gain_CH2 = sv_EQ_High_Shelf_Gain_CH2;
		    StateVariables.Add(sv_EQ_High_Shelf_Gain_CH2);						
			m_SVsDict.Add(9, sv_EQ_High_Shelf_Gain_CH2);
			
			SV_Compressor_Active_CH2 sv_Compressor_Active_CH2 = new SV_Compressor_Active_CH2 (this);
		    m_SV_Compressor_Active_CH2 = sv_Compressor_Active_CH2;
		    StateVariables.Add(sv_Compressor_Active_CH2);						
			// Keys 10 to 15 hold the compressor group in the order active, threshold, ratio,
			// makeup gain, attack and release.
			m_SVsDict.Add(10, sv_Compressor_Active_CH2);
			
			SV_Compressor_Threshold_CH2 sv_Compressor_Threshold_CH2 = new SV_Compressor_Threshold_CH2 (this);
		    m_SV_Compressor_Threshold_CH2 = sv_Compressor_Threshold_CH2;
		    StateVariables.Add(sv_Compressor_Threshold_CH2);						
			m_SVsDict.Add(11, sv_Compressor_Threshold_CH2);
			
			SV_Compressor_Ratio_CH2 sv_Compressor_Ratio_CH2 = new SV_Compressor_Ratio_CH2 (this);
		    m_SV_Compressor_Ratio_CH2 = sv_Compressor_Ratio_CH2;
		    StateVariables.Add(sv_Compressor_Ratio_CH2);						
			m_SVsDict.Add(12, sv_Compressor_Ratio_CH2);
			
			SV_Compressor_Makeup_Gain_CH2 sv_Compressor_Makeup_Gain_CH2 = new SV_Compressor_Makeup_Gain_CH2 (this);
		    m_SV_Compressor_Makeup_Gain_CH2 = sv_Compressor_Makeup_Gain_CH2;
		    StateVariables.Add(sv_Compressor_Makeup_Gain_CH2);						
			m_SVsDict.Add(13, sv_Compressor_Makeup_Gain_CH2);
			
			SV_Compressor_Attack_CH2 sv_Compressor_Attack_CH2 = new SV_Compressor_Attack_CH2 (this);
		    m_SV_Compressor_Attack_CH2 = sv_Compressor_Attack_CH2;
		    StateVariables.Add(sv_Compressor_Attack_CH2);						
			m_SVsDict.Add(14, sv_Compressor_Attack_CH2);
			
			SV_Compressor_Release_CH2 sv_Compressor_Release_CH2 = new SV_Compressor_Release_CH2 (this);
		    m_SV_Compressor_Release_CH2 = sv_Compressor_Release_CH2;
		    StateVariables.Add(sv_Compressor_Release_CH2);						
			m_SVsDict.Add(15, sv_Compressor_Release_CH2);
			
			SV_Limiter_Threshold_CH2 sv_Limiter_Threshold_CH2 = new SV_Limiter_Threshold_CH2 (this);
		    m_SV_Limiter_Threshold_CH2 = sv_Limiter_Threshold_CH2;
		    StateVariables.Add(sv_Limiter_Threshold_CH2);						
			// The limiter has a single SV here, its threshold, at key 16.
			m_SVsDict.Add(16, sv_Limiter_Threshold_CH2);
			
			SV_Audio_Attenuator_CH2 sv_Audio_Attenuator_CH2 = new SV_Audio_Attenuator_CH2 (this);
		    m_SV_Audio_Attenuator_CH2 = sv_Audio_Attenuator_CH2;
		    StateVariables.Add(sv_Audio_Attenuator_CH2);						
			m_SVsDict.Add(17, sv_Audio_Attenuator_CH2);
			
			SV_Headphones_Active_CH2 sv_Headphones_Active_CH2 = new SV_Headphones_Active_CH2 (this);
		    m_SV_Headphones_Active_CH2 = sv_Headphones_Active_CH2;
		    StateVariables.Add(sv_Headphones_Active_CH2);						
			m_SVsDict.Add(18, sv_Headphones_Active_CH2);
			
			SV_Headphones_Gain_CH2 sv_Headphones_Gain_CH2 = new SV_Headphones_Gain_CH2 (this);
		    m_SV_Headphones_Gain_CH2 = sv_Headphones_Gain_CH2;
		    StateVariables.Add(sv_Headphones_Gain_CH2);						
			m_SVsDict.Add(19, sv_Headphones_Gain_CH2);
			
			SV_Mute_CH2 sv_Mute_CH2 = new SV_Mute_CH2 (this);
		    m_SV_Mute_CH2 = sv_Mute_CH2;
		    StateVariables.Add(sv_Mute_CH2);						
			// SV_Mute_CH2 at key 20 and SV_Muted_CH2 at key 22 are separate objects with separate
			// keys; one does not stand in for the other.
			m_SVsDict.Add(20, sv_Mute_CH2);
			
			SV_GroundLift_CH2 sv_GroundLift_CH2 = new SV_GroundLift_CH2 (this);
		    m_SV_GroundLift_CH2 = sv_GroundLift_CH2;
		    StateVariables.Add(sv_GroundLift_CH2);						
			m_SVsDict.Add(21, sv_GroundLift_CH2);
			
			SV_Muted_CH2 sv_Muted_CH2 = new SV_Muted_CH2 (this);
		    m_SV_Muted_CH2 = sv_Muted_CH2;
		    StateVariables.Add(sv_Muted_CH2);						
			m_SVsDict.Add(22, sv_Muted_CH2);
			
			SV_Muted_Global_CH2 sv_Muted_Global_CH2 = new SV_Muted_Global_CH2 (this);
		    m_SV_Muted_Global_CH2 = sv_Muted_Global_CH2;
		    StateVariables.Add(sv_Muted_Global_CH2);						
			m_SVsDict.Add(23, sv_Muted_Global_CH2);
			
			SV_AudioClip_CH2 sv_AudioClip_CH2 = new SV_AudioClip_CH2 (this);
		    m_SV_AudioClip_CH2 = sv_AudioClip_CH2;
		    StateVariables.Add(sv_AudioClip_CH2);						
			m_SVsDict.Add(24, sv_AudioClip_CH2);
			
			SV_Audio_Profile_Nr_CH2 sv_Audio_Profile_Nr_CH2 = new SV_Audio_Profile_Nr_CH2 (this);
		    m_SV_Audio_Profile_Nr_CH2 = sv_Audio_Profile_Nr_CH2;
		    StateVariables.Add(sv_Audio_Profile_Nr_CH2);						
			// The last key is 25, so the map holds 26 entries, one for each typed SV property
			// declared above.
			m_SVsDict.Add(25, sv_Audio_Profile_Nr_CH2);
			
		}//Init


		#region IDisposable pattern

		/// <summary>
		/// Releases the key map first and then calls the base Dispose. The typed fields keep their
		/// SV references, and StateVariables is left for the base class to handle.
		/// </summary>
		public override void Dispose()
		{
			// Because of the null check, a second call skips the clear instead of throwing on a
			// null map.
			if (m_SVsDict != null)
			{
				// Clear removes only the map's references; this method does not dispose the SV
				// objects themselves.
				m_SVsDict.Clear();
				// From this point SVsDict returns null, so any code that reads it after Dispose
				// has to check for null.
				m_SVsDict = null;
			}
		    // Called last, so the base class runs its own cleanup only after this class has
		    // released its map.
		    base.Dispose();
		}
		#endregion
	}//Obj_DSR_FX_CH2
}//ns

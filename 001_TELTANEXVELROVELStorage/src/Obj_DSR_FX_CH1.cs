/*
 * Sets up the state variables of one effects object at the fixed address 458752, named "DSR FX
 * CH1" and derived from ObjClassDSR700FX. The constructor creates twenty-six SV objects in a fixed
 * order, each with this object as parent. It records every one in a typed backing field, in the
 * inherited StateVariables collection and in SVsDict under keys 0 to 25 that follow creation
 * order. The typed properties give access by name, while SVsDict gives access by number. Dispose
 * empties and releases SVsDict and then calls the base Dispose; the typed fields keep their
 * references.
 */
using System.ComponentModel;
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// Objektklasse: Obj_DSR_FX_CH1
	///   Klasse: ObjClassDSR700FX
	///   Instanz Adresse: 0x7.0000 (458752)
	///   Name: DSR FX CH1
	/// </summary>
	public class Obj_DSR_FX_CH1 : ObjClassDSR700FX
	{
		#region DEFINES
		#endregion

		/* Hier folgen die Instanz bezogenen Variablen */
		private Dictionary<int, HodgeSV> m_SVsDict;
		/// <summary>
		/// The declaration order here matches both the construction order and the SVsDict keys, so
		/// Profile_Name is key 0 and Audio_Profile_Nr is key 25.
		/// </summary>
		private SV_Profile_Name_CH1	    m_SV_Profile_Name_CH1 = null;
		private SV_Bypass_FX_CH1	    m_SV_Bypass_FX_CH1 = null;
		private SV_Input_Gain_CH1	    m_SV_Input_Gain_CH1 = null;
		private SV_Low_Cut_Active_CH1	    m_SV_Low_Cut_Active_CH1 = null;
		private SV_Low_Cut_Frequency_CH1	    m_SV_Low_Cut_Frequency_CH1 = null;
		private SV_EQ_Active_CH1	    m_SV_EQ_Active_CH1 = null;
		private SV_EQ_Low_Shelf_Gain_CH1	    m_SV_EQ_Low_Shelf_Gain_CH1 = null;
		private SV_EQ_Mid_Gain_CH1	    m_SV_EQ_Mid_Gain_CH1 = null;
		private SV_EQ_Mid_Frequency_CH1	    m_SV_EQ_Mid_Frequency_CH1 = null;
		private SV_EQ_High_Shelf_Gain_CH1	    m_SV_EQ_High_Shelf_Gain_CH1 = null;
		private SV_Compressor_Active_CH1	    m_SV_Compressor_Active_CH1 = null;
		private SV_Compressor_Threshold_CH1	    m_SV_Compressor_Threshold_CH1 = null;
		private SV_Compressor_Ratio_CH1	    m_SV_Compressor_Ratio_CH1 = null;
		private SV_Compressor_Makeup_Gain_CH1	    m_SV_Compressor_Makeup_Gain_CH1 = null;
		private SV_Compressor_Attack_CH1	    m_SV_Compressor_Attack_CH1 = null;
		private SV_Compressor_Release_CH1	    m_SV_Compressor_Release_CH1 = null;
		private SV_Limiter_Threshold_CH1	    m_SV_Limiter_Threshold_CH1 = null;
		private SV_Audio_Attenuator_CH1	    m_SV_Audio_Attenuator_CH1 = null;
		private SV_Headphones_Active_CH1	    m_SV_Headphones_Active_CH1 = null;
		private SV_Headphones_Gain_CH1	    m_SV_Headphones_Gain_CH1 = null;
		private SV_Mute_CH1	    m_SV_Mute_CH1 = null;
		private SV_GroundLift_CH1	    m_SV_GroundLift_CH1 = null;
		private SV_Muted_CH1	    m_SV_Muted_CH1 = null;
		private SV_Muted_Global_CH1	    m_SV_Muted_Global_CH1 = null;
		private SV_AudioClip_CH1	    m_SV_AudioClip_CH1 = null;
		private SV_Audio_Profile_Nr_CH1	    m_SV_Audio_Profile_Nr_CH1 = null;

		#region PUBLIC PARAMETERS
		/// <summary>
		/// Returns a constant string. Browsable(false), used on every property in this class, keeps
		/// it out of property-grid displays.
		/// </summary>
		[Browsable(false)]
		public string VersionOfGeneration
		{
			get
			{
				//===VersionOfGeneration BEGIN===
				return "11 05 17-15:14";
				//===VersionOfGeneration END===
			}
		}
		
		/// <summary>
		/// ReadOnly(true) and Browsable(false) affect only designer and property-grid display. In
		/// code, the private setter is what stops other classes from replacing the dictionary,
		/// though they can still change its contents.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		public Dictionary<int, HodgeSV> SVsDict
		{
			// After Dispose this returns null, so a lookup such as SVsDict[20] on a disposed
			// object throws NullReferenceException.
			get { return m_SVsDict;}
			private set { m_SVsDict = value; }
		}

		[Browsable(false)]
		public SV_Profile_Name_CH1 SV_Profile_Name_CH1
		{
		    get{ return m_SV_Profile_Name_CH1;}
			// A value set here reaches only the field. SVsDict[0] and StateVariables still hold
			// the object made in the constructor, so the three views can diverge.
			set{ m_SV_Profile_Name_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Bypass_FX_CH1 SV_Bypass_FX_CH1
		{
		    get{ return m_SV_Bypass_FX_CH1;}
			set{ m_SV_Bypass_FX_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Input_Gain_CH1 SV_Input_Gain_CH1
		{
		    get{ return m_SV_Input_Gain_CH1;}
			set{ m_SV_Input_Gain_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Low_Cut_Active_CH1 SV_Low_Cut_Active_CH1
		{
		    get{ return m_SV_Low_Cut_Active_CH1;}
			set{ m_SV_Low_Cut_Active_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Low_Cut_Frequency_CH1 SV_Low_Cut_Frequency_CH1
		{
		    get{ return m_SV_Low_Cut_Frequency_CH1;}
			set{ m_SV_Low_Cut_Frequency_CH1 = value;}
		}
		[Browsable(false)]
		public SV_EQ_Active_CH1 SV_EQ_Active_CH1
		{
		    get{ return m_SV_EQ_Active_CH1;}
			set{ m_SV_EQ_Active_CH1 = value;}
		}
		[Browsable(false)]
		public SV_EQ_Low_Shelf_Gain_CH1 SV_EQ_Low_Shelf_Gain_CH1
		{
		    get{ return m_SV_EQ_Low_Shelf_Gain_CH1;}
			set{ m_SV_EQ_Low_Shelf_Gain_CH1 = value;}
		}
		[Browsable(false)]
		public SV_EQ_Mid_Gain_CH1 SV_EQ_Mid_Gain_CH1
		{
		    get{ return m_SV_EQ_Mid_Gain_CH1;}
			set{ m_SV_EQ_Mid_Gain_CH1 = value;}
		}
		[Browsable(false)]
		public SV_EQ_Mid_Frequency_CH1 SV_EQ_Mid_Frequency_CH1
		{
		    get{ return m_SV_EQ_Mid_Frequency_CH1;}
			set{ m_SV_EQ_Mid_Frequency_CH1 = value;}
		}
		[Browsable(false)]
		public SV_EQ_High_Shelf_Gain_CH1 SV_EQ_High_Shelf_Gain_CH1
		{
		    get{ return m_SV_EQ_High_Shelf_Gain_CH1;}
			set{ m_SV_EQ_High_Shelf_Gain_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Compressor_Active_CH1 SV_Compressor_Active_CH1
		{
		    get{ return m_SV_Compressor_Active_CH1;}
			set{ m_SV_Compressor_Active_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Compressor_Threshold_CH1 SV_Compressor_Threshold_CH1
		{
		    get{ return m_SV_Compressor_Threshold_CH1;}
			set{ m_SV_Compressor_Threshold_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Compressor_Ratio_CH1 SV_Compressor_Ratio_CH1
		{
		    get{ return m_SV_Compressor_Ratio_CH1;}
			set{ m_SV_Compressor_Ratio_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Compressor_Makeup_Gain_CH1 SV_Compressor_Makeup_Gain_CH1
		{
		    get{ return m_SV_Compressor_Makeup_Gain_CH1;}
			set{ m_SV_Compressor_Makeup_Gain_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Compressor_Attack_CH1 SV_Compressor_Attack_CH1
		{
		    get{ return m_SV_Compressor_Attack_CH1;}
			set{ m_SV_Compressor_Attack_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Compressor_Release_CH1 SV_Compressor_Release_CH1
		{
		    get{ return m_SV_Compressor_Release_CH1;}
			set{ m_SV_Compressor_Release_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Limiter_Threshold_CH1 SV_Limiter_Threshold_CH1
		{
		    get{ return m_SV_Limiter_Threshold_CH1;}
			set{ m_SV_Limiter_Threshold_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Audio_Attenuator_CH1 SV_Audio_Attenuator_CH1
		{
		    get{ return m_SV_Audio_Attenuator_CH1;}
			set{ m_SV_Audio_Attenuator_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Headphones_Active_CH1 SV_Headphones_Active_CH1
		{
		    get{ return m_SV_Headphones_Active_CH1;}
			set{ m_SV_Headphones_Active_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Headphones_Gain_CH1 SV_Headphones_Gain_CH1
		{
		    get{ return m_SV_Headphones_Gain_CH1;}
			set{ m_SV_Headphones_Gain_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Mute_CH1 SV_Mute_CH1
		{
		    get{ return m_SV_Mute_CH1;}
			set{ m_SV_Mute_CH1 = value;}
		}
		[Browsable(false)]
		public SV_GroundLift_CH1 SV_GroundLift_CH1
		{
		    get{ return m_SV_GroundLift_CH1;}
			set{ m_SV_GroundLift_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Muted_CH1 SV_Muted_CH1
		{
		    get{ return m_SV_Muted_CH1;}
			set{ m_SV_Muted_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Muted_Global_CH1 SV_Muted_Global_CH1
		{
		    get{ return m_SV_Muted_Global_CH1;}
			set{ m_SV_Muted_Global_CH1 = value;}
		}
		[Browsable(false)]
		public SV_AudioClip_CH1 SV_AudioClip_CH1
		{
		    get{ return m_SV_AudioClip_CH1;}
			set{ m_SV_AudioClip_CH1 = value;}
		}
		[Browsable(false)]
		public SV_Audio_Profile_Nr_CH1 SV_Audio_Profile_Nr_CH1
		{
		    get{ return m_SV_Audio_Profile_Nr_CH1;}
			// This is the last typed property; its object sits under the highest key, 25.
			set{ m_SV_Audio_Profile_Nr_CH1 = value;}
		}
		#endregion
		
		#region CONSTRUCTOR
		/// <summary>
		/// Standard Konstruktor.
		/// </summary>
		public Obj_DSR_FX_CH1(object parent)
			: base(parent, 458752, "DSR FX CH1")
		{
			ExplorerExcludeHelper = false;
            //---------Hodge Start --------
            Info = " ";
            //---------Hodge End ----------
            
		    SVsDict = new Dictionary<int, HodgeSV>();

			
		    // Every block below repeats the same steps in the same order: build the variable with
		    // this object as parent, keep it in its field, append it to StateVariables, and add it
		    // to SVsDict with the next integer. Dictionary.Add throws ArgumentException on a
		    // repeated key, so each new block must take a number not used yet.
		    SV_Profile_Name_CH1 sv_Profile_Name = new SV_Profile_Name_CH1(this);
			m_SV_Profile_Name_CH1 = sv_Profile_Name;
			StateVariables.Add(sv_Profile_Name);
			SVsDict.Add(0, sv_Profile_Name);
			
		    SV_Bypass_FX_CH1 sv_Bypass_FX = new SV_Bypass_FX_CH1(this);
			m_SV_Bypass_FX_CH1 = sv_Bypass_FX;
			StateVariables.Add(sv_Bypass_FX);
			SVsDict.Add(1, sv_Bypass_FX);
			
		    SV_Input_Gain_CH1 sv_Input_Gain = new SV_Input_Gain_CH1(this);
			// Input_Gain is key 2, directly after Bypass_FX at 1.
			m_SV_Input_Gain_CH1 = sv_Input_Gain;
			StateVariables.Add(sv_Input_Gain);
			SVsDict.Add(2, sv_Input_Gain);
			
		    SV_Low_Cut_Active_CH1 sv_Low_Cut_Active = new SV_Low_Cut_Active_CH1(this);
			m_SV_Low_Cut_Active_CH1 = sv_Low_Cut_Active;
			StateVariables.Add(sv_Low_Cut_Active);
			SVsDict.Add(3, sv_Low_Cut_Active);
			
		    // Low_Cut_Frequency takes key 4, right after its Low_Cut_Active flag at 3.
		    SV_Low_Cut_Frequency_CH1 sv_Low_Cut_Frequency = new SV_Low_Cut_Frequency_CH1(this);
			m_SV_Low_Cut_Frequency_CH1 = sv_Low_Cut_Frequency;
			StateVariables.Add(sv_Low_Cut_Frequency);
			SVsDict.Add(4, sv_Low_Cut_Frequency);
			
		    // The EQ group starts here. Its five entries, the active flag, low-shelf gain, mid
		    // gain, mid frequency and high-shelf gain, occupy keys 5 to 9.
		    SV_EQ_Active_CH1 sv_EQ_Active = new SV_EQ_Active_CH1(this);
			m_SV_EQ_Active_CH1 = sv_EQ_Active;
			StateVariables.Add(sv_EQ_Active);
			SVsDict.Add(5, sv_EQ_Active);
			
		    SV_EQ_Low_Shelf_Gain_CH1 sv_EQ_Low_Shelf_Gain = new SV_EQ_Low_Shelf_Gain_CH1(this);
			m_SV_EQ_Low_Shelf_Gain_CH1 = sv_EQ_Low_Shelf_Gain;
			StateVariables.Add(sv_EQ_Low_Shelf_Gain);
			SVsDict.Add(6, sv_EQ_Low_Shelf_Gain);
			
		    SV_EQ_Mid_Gain_CH1 sv_EQ_Mid_Gain = new SV_EQ_Mid_Gain_CH1(this);
			m_SV_EQ_Mid_Gain_CH1 = sv_EQ_Mid_Gain;
			StateVariables.Add(sv_EQ_Mid_Gain);
			SVsDict.Add(7, sv_EQ_Mid_Gain);
			
		    SV_EQ_Mid_Frequency_CH1 sv_EQ_Mid_Frequency = new SV_EQ_Mid_Frequency_CH1(this);
			m_SV_EQ_Mid_Frequency_CH1 = sv_EQ_Mid_Frequency;
			StateVariables.Add(sv_EQ_Mid_Frequency);
			SVsDict.Add(8, sv_EQ_Mid_Frequency);
			
		    SV_EQ_High_Shelf_Gain_CH1 sv_EQ_High_Shelf_Gain = new SV_EQ_High_Shelf_Gain_CH1(this);
			m_SV_EQ_High_Shelf_Gain_CH1 = sv_EQ_High_Shelf_Gain;
			StateVariables.Add(sv_EQ_High_Shelf_Gain);
			SVsDict.Add(9, sv_EQ_High_Shelf_Gain);
			
		    // The compressor group starts at key 10. Its six entries, active, threshold, ratio,
		    // makeup gain, attack and release, occupy keys 10 to 15.
		    SV_Compressor_Active_CH1 sv_Compressor_Active = new SV_Compressor_Active_CH1(this);
			m_SV_Compressor_Active_CH1 = sv_Compressor_Active;
			StateVariables.Add(sv_Compressor_Active);
			SVsDict.Add(10, sv_Compressor_Active);
			
		    SV_Compressor_Threshold_CH1 sv_Compressor_Threshold = new SV_Compressor_Threshold_CH1(this);
			m_SV_Compressor_Threshold_CH1 = sv_Compressor_Threshold;
			StateVariables.Add(sv_Compressor_Threshold);
			SVsDict.Add(11, sv_Compressor_Threshold);
			
		    SV_Compressor_Ratio_CH1 sv_Compressor_Ratio = new SV_Compressor_Ratio_CH1(this);
			m_SV_Compressor_Ratio_CH1 = sv_Compressor_Ratio;
			StateVariables.Add(sv_Compressor_Ratio);
			SVsDict.Add(12, sv_Compressor_Ratio);
			
		    SV_Compressor_Makeup_Gain_CH1 sv_Compressor_Makeup_Gain = new SV_Compressor_Makeup_Gain_CH1(this);
			m_SV_Compressor_Makeup_Gain_CH1 = sv_Compressor_Makeup_Gain;
			StateVariables.Add(sv_Compressor_Makeup_Gain);
			SVsDict.Add(13, sv_Compressor_Makeup_Gain);
			
		    SV_Compressor_Attack_CH1 sv_Compressor_Attack = new SV_Compressor_Attack_CH1(this);
			m_SV_Compressor_Attack_CH1 = sv_Compressor_Attack;
			StateVariables.Add(sv_Compressor_Attack);
			SVsDict.Add(14, sv_Compressor_Attack);
			
		    SV_Compressor_Release_CH1 sv_Compressor_Release = new SV_Compressor_Release_CH1(this);
			m_SV_Compressor_Release_CH1 = sv_Compressor_Release;
			StateVariables.Add(sv_Compressor_Release);
			SVsDict.Add(15, sv_Compressor_Release);
			
		    // Key 16 follows the compressor group. Inserting a block anywhere above would move
		    // this key and every later one up by one.
		    SV_Limiter_Threshold_CH1 sv_Limiter_Threshold = new SV_Limiter_Threshold_CH1(this);
			m_SV_Limiter_Threshold_CH1 = sv_Limiter_Threshold;
			StateVariables.Add(sv_Limiter_Threshold);
			SVsDict.Add(16, sv_Limiter_Threshold);
			
		    SV_Audio_Attenuator_CH1 sv_Audio_Attenuator = new SV_Audio_Attenuator_CH1(this);
			m_SV_Audio_Attenuator_CH1 = sv_Audio_Attenuator;
			StateVariables.Add(sv_Audio_Attenuator);
			SVsDict.Add(17, sv_Audio_Attenuator);
			
		    // Headphones_Active and Headphones_Gain take keys 18 and 19, after Audio_Attenuator at
		    // 17.
		    SV_Headphones_Active_CH1 sv_Headphones_Active = new SV_Headphones_Active_CH1(this);
			m_SV_Headphones_Active_CH1 = sv_Headphones_Active;
			StateVariables.Add(sv_Headphones_Active);
			SVsDict.Add(18, sv_Headphones_Active);
			
		    SV_Headphones_Gain_CH1 sv_Headphones_Gain = new SV_Headphones_Gain_CH1(this);
			m_SV_Headphones_Gain_CH1 = sv_Headphones_Gain;
			StateVariables.Add(sv_Headphones_Gain);
			SVsDict.Add(19, sv_Headphones_Gain);
			
		    // Mute takes key 20. GroundLift follows at 21, and Muted and Muted_Global at 22 and
		    // 23.
		    SV_Mute_CH1 sv_Mute = new SV_Mute_CH1(this);
			m_SV_Mute_CH1 = sv_Mute;
			StateVariables.Add(sv_Mute);
			SVsDict.Add(20, sv_Mute);
			
		    SV_GroundLift_CH1 sv_GroundLift = new SV_GroundLift_CH1(this);
			m_SV_GroundLift_CH1 = sv_GroundLift;
			StateVariables.Add(sv_GroundLift);
			SVsDict.Add(21, sv_GroundLift);
			
		    SV_Muted_CH1 sv_Muted = new SV_Muted_CH1(this);
			m_SV_Muted_CH1 = sv_Muted;
			StateVariables.Add(sv_Muted);
			SVsDict.Add(22, sv_Muted);
			
		    SV_Muted_Global_CH1 sv_Muted_Global = new SV_Muted_Global_CH1(this);
			m_SV_Muted_Global_CH1 = sv_Muted_Global;
			StateVariables.Add(sv_Muted_Global);
			SVsDict.Add(23, sv_Muted_Global);
			
		    // AudioClip is key 24, the second-to-last entry.
		    SV_AudioClip_CH1 sv_AudioClip = new SV_AudioClip_CH1(this);
			m_SV_AudioClip_CH1 = sv_AudioClip;
			StateVariables.Add(sv_AudioClip);
			SVsDict.Add(24, sv_AudioClip);
			
		    // This is the last block, at key 25, so a full construction leaves SVsDict with 26
		    // entries.
		    SV_Audio_Profile_Nr_CH1 sv_Audio_Profile_Nr = new SV_Audio_Profile_Nr_CH1(this);
			m_SV_Audio_Profile_Nr_CH1 = sv_Audio_Profile_Nr;
			StateVariables.Add(sv_Audio_Profile_Nr);
			SVsDict.Add(25, sv_Audio_Profile_Nr);
			
		}

		public override void Dispose()
		{
			// The null check lets a repeated Dispose skip the clear. Clearing removes only the
			// dictionary's references; the 26 typed fields and StateVariables still point at the
			// same objects.
			if (m_SVsDict != null) { m_SVsDict.Clear(); m_SVsDict = null; }
			// The base Dispose runs on every call, whether or not the dictionary was still
			// present.
			base.Dispose();
		}


		#endregion
	}
}

/*
 * Defines four channel objects, two built on ObjClassDSR700RF and two on ObjClassDSR700Tx. Each
 * one creates its fixed set of state variables once, in its constructor. Every variable is built
 * with the owning object, kept in a typed field, appended to the inherited StateVariables
 * collection and indexed in SVsDict under a consecutive integer key from 0. The same instances can
 * therefore be reached by typed property, by collection or by number. The RF objects hold ten
 * variables (keys 0 to 9) and the Tx objects eleven (keys 0 to 10). Dispose empties and drops the
 * dictionary and then hands over to the base class.
 */
using System.Collections.Generic;

namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// Class DSR_RF_CH1
	/// </summary>
	public class Obj_DSR_RF_CH1 : ObjClassDSR700RF
	{				
		/// <summary>
		/// Lookup from a zero-based position to the state variable created at that position by the
		/// constructor. Keys follow the order of the StateVariables.Add calls, so key 0 is the
		/// first variable registered. The field is null before the constructor assigns it and again
		/// after Dispose.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, HodgeSV> m_SVsDict;

				/// <summary>
				/// One backing field per state variable. The constructor fills each one once with
				/// the same instance that goes into StateVariables and SVsDict. Dispose does not
				/// clear these fields, so the typed properties keep returning their instances after
				/// disposal.
				/// </summary>
				private SV_RF_Frequency_CH1 m_SV_RF_Frequency_CH1;				private SV_RF_Preset_CH1 m_SV_RF_Preset_CH1;				private SV_Tune_Mode_Active_CH1 m_SV_Tune_Mode_Active_CH1;				private SV_Active_Antenna_CH1 m_SV_Active_Antenna_CH1;				private SV_EncryptionError_CH1 m_SV_EncryptionError_CH1;				private SV_InterferenceError_CH1 m_SV_InterferenceError_CH1;				private SV_PLL_Error_CH1 m_SV_PLL_Error_CH1;				private SV_RFLow_CH1 m_SV_RFLow_CH1;				private SV_Diversity_Error_CH1 m_SV_Diversity_Error_CH1;				private SV_BitErrorInfo_CH1 m_SV_BitErrorInfo_CH1;		
		/// <summary>
		/// Returns a constant string that is identical in all four classes. Browsable(false) hides
		/// it from property browsers, and nothing in these classes reads it.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
										/// <summary>
										/// Hands out the dictionary itself, so callers can add or
										/// remove entries. ReadOnly(true) only affects editing in a
										/// property grid, and the private setter only stops
										/// reassignment of the reference from outside; neither
										/// protects the contents. Returns null once Dispose has
										/// run.
										/// </summary>
										[System.ComponentModel.Browsable(false)][System.ComponentModel.ReadOnly(true)]		public System.Collections.Generic.Dictionary<int, HodgeSV> SVsDict { 
			get { return m_SVsDict; }
			private set { m_SVsDict = value; }
		}
				/// <summary>
				/// Setting any of these typed properties swaps only the backing field. The instance
				/// already registered in StateVariables and under its SVsDict key stays there, so
				/// after such an assignment the property and the other two views refer to different
				/// objects.
				/// </summary>
				[System.ComponentModel.Browsable(false)]		public SV_RF_Frequency_CH1 SV_RF_Frequency_CH1 { 
			get { return m_SV_RF_Frequency_CH1; }
			set { m_SV_RF_Frequency_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_RF_Preset_CH1 SV_RF_Preset_CH1 { 
			get { return m_SV_RF_Preset_CH1; }
			set { m_SV_RF_Preset_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Tune_Mode_Active_CH1 SV_Tune_Mode_Active_CH1 { 
			get { return m_SV_Tune_Mode_Active_CH1; }
			set { m_SV_Tune_Mode_Active_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Active_Antenna_CH1 SV_Active_Antenna_CH1 { 
			get { return m_SV_Active_Antenna_CH1; }
			set { m_SV_Active_Antenna_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_EncryptionError_CH1 SV_EncryptionError_CH1 { 
			get { return m_SV_EncryptionError_CH1; }
			set { m_SV_EncryptionError_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_InterferenceError_CH1 SV_InterferenceError_CH1 { 
			get { return m_SV_InterferenceError_CH1; }
			set { m_SV_InterferenceError_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_PLL_Error_CH1 SV_PLL_Error_CH1 { 
			get { return m_SV_PLL_Error_CH1; }
			set { m_SV_PLL_Error_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_RFLow_CH1 SV_RFLow_CH1 { 
			get { return m_SV_RFLow_CH1; }
			set { m_SV_RFLow_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Diversity_Error_CH1 SV_Diversity_Error_CH1 { 
			get { return m_SV_Diversity_Error_CH1; }
			set { m_SV_Diversity_Error_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_BitErrorInfo_CH1 SV_BitErrorInfo_CH1 { 
			get { return m_SV_BitErrorInfo_CH1; }
			set { m_SV_BitErrorInfo_CH1 = value; }
		}		
		/// <summary>
		/// Passes the parent, a fixed integer and the display name to the RF base, then builds the
		/// ten state variables in a fixed order. Each step creates a variable with this object as
		/// owner, stores it in its field, registers it in StateVariables and indexes it in SVsDict.
		/// For example, SV_Tune_Mode_Active_CH1 is the third one built and lands under key 2.
		/// </summary>
		public Obj_DSR_RF_CH1 (object parent) : base(parent, 327680, "DSR RF CH1")
		{
			ExplorerExcludeHelper = false;
			Info = " ";
			// Must come before the first SVsDict.Add below, because the dictionary is null until
			// this line and any Add would throw NullReferenceException.
			SVsDict = new Dictionary<int, HodgeSV>();

			SV_RF_Frequency_CH1 sv_rf_frequency_ch1 = new SV_RF_Frequency_CH1(this);
			m_SV_RF_Frequency_CH1 = sv_rf_frequency_ch1;
			// StateVariables is inherited and is used here without a null check. The code
			// therefore expects it to be usable as soon as the base constructor returns.
			StateVariables.Add(sv_rf_frequency_ch1);
			// The keys are literals and must stay unique. Dictionary.Add throws ArgumentException
			// on a repeated key, which would abort construction part way, with the earlier
			// variables already added to StateVariables.
			SVsDict.Add(0, sv_rf_frequency_ch1);

			SV_RF_Preset_CH1 sv_rf_preset_ch1 = new SV_RF_Preset_CH1(this);
			m_SV_RF_Preset_CH1 = sv_rf_preset_ch1;
			StateVariables.Add(sv_rf_preset_ch1);
			SVsDict.Add(1, sv_rf_preset_ch1);

			SV_Tune_Mode_Active_CH1 sv_tune_mode_active_ch1 = new SV_Tune_Mode_Active_CH1(this);
			m_SV_Tune_Mode_Active_CH1 = sv_tune_mode_active_ch1;
			StateVariables.Add(sv_tune_mode_active_ch1);
			SVsDict.Add(2, sv_tune_mode_active_ch1);

			SV_Active_Antenna_CH1 sv_active_antenna_ch1 = new SV_Active_Antenna_CH1(this);
			m_SV_Active_Antenna_CH1 = sv_active_antenna_ch1;
			StateVariables.Add(sv_active_antenna_ch1);
			SVsDict.Add(3, sv_active_antenna_ch1);

			SV_EncryptionError_CH1 sv_encryptionerror_ch1 = new SV_EncryptionError_CH1(this);
			m_SV_EncryptionError_CH1 = sv_encryptionerror_ch1;
			StateVariables.Add(sv_encryptionerror_ch1);
			SVsDict.Add(4, sv_encryptionerror_ch1);

			SV_InterferenceError_CH1 sv_interferenceerror_ch1 = new SV_InterferenceError_CH1(this);
			m_SV_InterferenceError_CH1 = sv_interferenceerror_ch1;
			StateVariables.Add(sv_interferenceerror_ch1);
			SVsDict.Add(5, sv_interferenceerror_ch1);

			SV_PLL_Error_CH1 sv_pll_error_ch1 = new SV_PLL_Error_CH1(this);
			m_SV_PLL_Error_CH1 = sv_pll_error_ch1;
			StateVariables.Add(sv_pll_error_ch1);
			SVsDict.Add(6, sv_pll_error_ch1);

			SV_RFLow_CH1 sv_rflow_ch1 = new SV_RFLow_CH1(this);
			m_SV_RFLow_CH1 = sv_rflow_ch1;
			StateVariables.Add(sv_rflow_ch1);
			SVsDict.Add(7, sv_rflow_ch1);

			SV_Diversity_Error_CH1 sv_diversity_error_ch1 = new SV_Diversity_Error_CH1(this);
			m_SV_Diversity_Error_CH1 = sv_diversity_error_ch1;
			StateVariables.Add(sv_diversity_error_ch1);
			SVsDict.Add(8, sv_diversity_error_ch1);

			SV_BitErrorInfo_CH1 sv_biterrorinfo_ch1 = new SV_BitErrorInfo_CH1(this);
			m_SV_BitErrorInfo_CH1 = sv_biterrorinfo_ch1;
			StateVariables.Add(sv_biterrorinfo_ch1);
			// Key 9 is the last key in this class. A variable appended after it would need key 10
			// to keep the keys dense and in step with the StateVariables order.
			SVsDict.Add(9, sv_biterrorinfo_ch1);

		}

		/// <summary>
		/// Releases the dictionary and then delegates to the base Dispose. The state variables
		/// themselves are not disposed here.
		/// </summary>
		public override void Dispose()
		{
			// Because of the null check, a second Dispose call skips the clearing step, but
			// base.Dispose still runs on every call.
			if (m_SVsDict != null)
			{
				// Clearing removes the entries even from a dictionary reference that an outside
				// caller obtained earlier through SVsDict.
				m_SVsDict.Clear();
				m_SVsDict = null;
			}
			// Called last, so the base class tears down only after this class has dropped its own
			// lookup.
			base.Dispose();
		}
	}

	/// <summary>
	/// Class DSR_RF_CH2
	/// </summary>
	public class Obj_DSR_RF_CH2 : ObjClassDSR700RF
	{				
		/// <summary>
		/// Same layout as in the CH1 RF class: keys 0 to 9 map to the CH2 variables in the order
		/// they are created.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, HodgeSV> m_SVsDict;

				private SV_RF_Frequency_CH2 m_SV_RF_Frequency_CH2;				private SV_RF_Preset_CH2 m_SV_RF_Preset_CH2;				private SV_Tune_Mode_Active_CH2 m_SV_Tune_Mode_Active_CH2;				private SV_Active_Antenna_CH2 m_SV_Active_Antenna_CH2;				private SV_EncryptionError_CH2 m_SV_EncryptionError_CH2;				private SV_InterferenceError_CH2 m_SV_InterferenceError_CH2;				private SV_PLL_Error_CH2 m_SV_PLL_Error_CH2;				private SV_RFLow_CH2 m_SV_RFLow_CH2;				private SV_Diversity_Error_CH2 m_SV_Diversity_Error_CH2;				private SV_BitErrorInfo_CH2 m_SV_BitErrorInfo_CH2;		
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
										/// <summary>
										/// Shares the rules of the CH1 RF property: the live
										/// dictionary is returned, so its contents are not
										/// protected from changes.
										/// </summary>
										[System.ComponentModel.Browsable(false)][System.ComponentModel.ReadOnly(true)]		public System.Collections.Generic.Dictionary<int, HodgeSV> SVsDict { 
			get { return m_SVsDict; }
			private set { m_SVsDict = value; }
		}
				[System.ComponentModel.Browsable(false)]		public SV_RF_Frequency_CH2 SV_RF_Frequency_CH2 { 
			get { return m_SV_RF_Frequency_CH2; }
			set { m_SV_RF_Frequency_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_RF_Preset_CH2 SV_RF_Preset_CH2 { 
			get { return m_SV_RF_Preset_CH2; }
			set { m_SV_RF_Preset_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Tune_Mode_Active_CH2 SV_Tune_Mode_Active_CH2 { 
			get { return m_SV_Tune_Mode_Active_CH2; }
			set { m_SV_Tune_Mode_Active_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Active_Antenna_CH2 SV_Active_Antenna_CH2 { 
			get { return m_SV_Active_Antenna_CH2; }
			set { m_SV_Active_Antenna_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_EncryptionError_CH2 SV_EncryptionError_CH2 { 
			get { return m_SV_EncryptionError_CH2; }
			set { m_SV_EncryptionError_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_InterferenceError_CH2 SV_InterferenceError_CH2 { 
			get { return m_SV_InterferenceError_CH2; }
			set { m_SV_InterferenceError_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_PLL_Error_CH2 SV_PLL_Error_CH2 { 
			get { return m_SV_PLL_Error_CH2; }
			set { m_SV_PLL_Error_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_RFLow_CH2 SV_RFLow_CH2 { 
			get { return m_SV_RFLow_CH2; }
			set { m_SV_RFLow_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Diversity_Error_CH2 SV_Diversity_Error_CH2 { 
			get { return m_SV_Diversity_Error_CH2; }
			set { m_SV_Diversity_Error_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_BitErrorInfo_CH2 SV_BitErrorInfo_CH2 { 
			get { return m_SV_BitErrorInfo_CH2; }
			set { m_SV_BitErrorInfo_CH2 = value; }
		}		
		/// <summary>
		/// Uses the same RF base and the same ten-step build as CH1, but with the CH2 variable
		/// types and its own integer and display name. Key order matches CH1 one for one, so key 5
		/// holds the interference error variable in both classes. Code that walks SVsDict can
		/// therefore treat the two RF channels alike.
		/// </summary>
		public Obj_DSR_RF_CH2 (object parent) : base(parent, 393216, "DSR RF CH2")
		{
			ExplorerExcludeHelper = false;
			Info = " ";
			// Created before any Add call for the same reason as in CH1: an Add on the unassigned
			// field would throw.
			SVsDict = new Dictionary<int, HodgeSV>();

			SV_RF_Frequency_CH2 sv_rf_frequency_ch2 = new SV_RF_Frequency_CH2(this);
			m_SV_RF_Frequency_CH2 = sv_rf_frequency_ch2;
			StateVariables.Add(sv_rf_frequency_ch2);
			SVsDict.Add(0, sv_rf_frequency_ch2);

			SV_RF_Preset_CH2 sv_rf_preset_ch2 = new SV_RF_Preset_CH2(this);
			m_SV_RF_Preset_CH2 = sv_rf_preset_ch2;
			StateVariables.Add(sv_rf_preset_ch2);
			SVsDict.Add(1, sv_rf_preset_ch2);

			SV_Tune_Mode_Active_CH2 sv_tune_mode_active_ch2 = new SV_Tune_Mode_Active_CH2(this);
			m_SV_Tune_Mode_Active_CH2 = sv_tune_mode_active_ch2;
			StateVariables.Add(sv_tune_mode_active_ch2);
			SVsDict.Add(2, sv_tune_mode_active_ch2);

			SV_Active_Antenna_CH2 sv_active_antenna_ch2 = new SV_Active_Antenna_CH2(this);
			m_SV_Active_Antenna_CH2 = sv_active_antenna_ch2;
			StateVariables.Add(sv_active_antenna_ch2);
			SVsDict.Add(3, sv_active_antenna_ch2);

			SV_EncryptionError_CH2 sv_encryptionerror_ch2 = new SV_EncryptionError_CH2(this);
			m_SV_EncryptionError_CH2 = sv_encryptionerror_ch2;
			StateVariables.Add(sv_encryptionerror_ch2);
			SVsDict.Add(4, sv_encryptionerror_ch2);

			SV_InterferenceError_CH2 sv_interferenceerror_ch2 = new SV_InterferenceError_CH2(this);
			m_SV_InterferenceError_CH2 = sv_interferenceerror_ch2;
			StateVariables.Add(sv_interferenceerror_ch2);
			SVsDict.Add(5, sv_interferenceerror_ch2);

			SV_PLL_Error_CH2 sv_pll_error_ch2 = new SV_PLL_Error_CH2(this);
			m_SV_PLL_Error_CH2 = sv_pll_error_ch2;
			StateVariables.Add(sv_pll_error_ch2);
			SVsDict.Add(6, sv_pll_error_ch2);

			SV_RFLow_CH2 sv_rflow_ch2 = new SV_RFLow_CH2(this);
			m_SV_RFLow_CH2 = sv_rflow_ch2;
			StateVariables.Add(sv_rflow_ch2);
			SVsDict.Add(7, sv_rflow_ch2);

			SV_Diversity_Error_CH2 sv_diversity_error_ch2 = new SV_Diversity_Error_CH2(this);
			m_SV_Diversity_Error_CH2 = sv_diversity_error_ch2;
			StateVariables.Add(sv_diversity_error_ch2);
			SVsDict.Add(8, sv_diversity_error_ch2);

			SV_BitErrorInfo_CH2 sv_biterrorinfo_ch2 = new SV_BitErrorInfo_CH2(this);
			m_SV_BitErrorInfo_CH2 = sv_biterrorinfo_ch2;
			StateVariables.Add(sv_biterrorinfo_ch2);
			// The highest RF key is 9 here as well, so both RF channels expose exactly ten
			// entries.
			SVsDict.Add(9, sv_biterrorinfo_ch2);

		}

		/// <summary>
		/// Disposal follows the same order as in CH1: the lookup is emptied and nulled first, then
		/// base.Dispose runs.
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
	}

	/// <summary>
	/// Class DSR_Tx_CH1
	/// </summary>
	public class Obj_DSR_Tx_CH1 : ObjClassDSR700Tx
	{				
		/// <summary>
		/// This dictionary holds eleven entries, keys 0 to 10, one more than in the RF classes.
		/// Code that assumes a fixed count across channel kinds must allow for the difference.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, HodgeSV> m_SVsDict;

				/// <summary>
				/// Eleven backing fields, one per Tx state variable, filled in constructor order.
				/// </summary>
				private SV_Rest_Play_Time_CH1 m_SV_Rest_Play_Time_CH1;				private SV_Transmittion_Power_CH1 m_SV_Transmittion_Power_CH1;				private SV_Transmitter_Muted_CH1 m_SV_Transmitter_Muted_CH1;				private SV_Encrypted_Transmittion_CH1 m_SV_Encrypted_Transmittion_CH1;				private SV_Mute_Lock_CH1 m_SV_Mute_Lock_CH1;				private SV_Sync_Transmitter_CH1 m_SV_Sync_Transmitter_CH1;				private SV_Sync_Lock_CH1 m_SV_Sync_Lock_CH1;				private SV_BATLow_CH1 m_SV_BATLow_CH1;				private SV_Name_Tx_CH1 m_SV_Name_Tx_CH1;				private SV_Freq_CH1 m_SV_Freq_CH1;				private SV_Version_CH1 m_SV_Version_CH1;		
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
										[System.ComponentModel.Browsable(false)][System.ComponentModel.ReadOnly(true)]		public System.Collections.Generic.Dictionary<int, HodgeSV> SVsDict { 
			get { return m_SVsDict; }
			private set { m_SVsDict = value; }
		}
				[System.ComponentModel.Browsable(false)]		public SV_Rest_Play_Time_CH1 SV_Rest_Play_Time_CH1 { 
			get { return m_SV_Rest_Play_Time_CH1; }
			set { m_SV_Rest_Play_Time_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Transmittion_Power_CH1 SV_Transmittion_Power_CH1 { 
			get { return m_SV_Transmittion_Power_CH1; }
			set { m_SV_Transmittion_Power_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Transmitter_Muted_CH1 SV_Transmitter_Muted_CH1 { 
			get { return m_SV_Transmitter_Muted_CH1; }
			set { m_SV_Transmitter_Muted_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Encrypted_Transmittion_CH1 SV_Encrypted_Transmittion_CH1 { 
			get { return m_SV_Encrypted_Transmittion_CH1; }
			set { m_SV_Encrypted_Transmittion_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Mute_Lock_CH1 SV_Mute_Lock_CH1 { 
			get { return m_SV_Mute_Lock_CH1; }
			set { m_SV_Mute_Lock_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Sync_Transmitter_CH1 SV_Sync_Transmitter_CH1 { 
			get { return m_SV_Sync_Transmitter_CH1; }
			set { m_SV_Sync_Transmitter_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Sync_Lock_CH1 SV_Sync_Lock_CH1 { 
			get { return m_SV_Sync_Lock_CH1; }
			set { m_SV_Sync_Lock_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_BATLow_CH1 SV_BATLow_CH1 { 
			get { return m_SV_BATLow_CH1; }
			set { m_SV_BATLow_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Name_Tx_CH1 SV_Name_Tx_CH1 { 
			get { return m_SV_Name_Tx_CH1; }
			set { m_SV_Name_Tx_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Freq_CH1 SV_Freq_CH1 { 
			get { return m_SV_Freq_CH1; }
			set { m_SV_Freq_CH1 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Version_CH1 SV_Version_CH1 { 
			get { return m_SV_Version_CH1; }
			set { m_SV_Version_CH1 = value; }
		}		
		/// <summary>
		/// Built on the Tx base with its own integer and display name. The constructor creates
		/// eleven variables, so SVsDict ends with keys 0 through 10. For example, SV_Name_Tx_CH1 is
		/// the ninth one created and sits under key 8.
		/// </summary>
		public Obj_DSR_Tx_CH1 (object parent) : base(parent, 196608, "DSR Tx CH1")
		{
			ExplorerExcludeHelper = false;
			Info = " ";
			// The dictionary must exist before the eleven Add calls that follow.
			SVsDict = new Dictionary<int, HodgeSV>();

			SV_Rest_Play_Time_CH1 sv_rest_play_time_ch1 = new SV_Rest_Play_Time_CH1(this);
			m_SV_Rest_Play_Time_CH1 = sv_rest_play_time_ch1;
			StateVariables.Add(sv_rest_play_time_ch1);
			SVsDict.Add(0, sv_rest_play_time_ch1);

			SV_Transmittion_Power_CH1 sv_transmittion_power_ch1 = new SV_Transmittion_Power_CH1(this);
			m_SV_Transmittion_Power_CH1 = sv_transmittion_power_ch1;
			StateVariables.Add(sv_transmittion_power_ch1);
			SVsDict.Add(1, sv_transmittion_power_ch1);

			SV_Transmitter_Muted_CH1 sv_transmitter_muted_ch1 = new SV_Transmitter_Muted_CH1(this);
			m_SV_Transmitter_Muted_CH1 = sv_transmitter_muted_ch1;
			StateVariables.Add(sv_transmitter_muted_ch1);
			SVsDict.Add(2, sv_transmitter_muted_ch1);

			// Key 3 holds the encryption variable for this channel. The same position holds its
			// counterpart in the CH2 Tx class.
			SV_Encrypted_Transmittion_CH1 sv_encrypted_transmittion_ch1 = new SV_Encrypted_Transmittion_CH1(this);
			m_SV_Encrypted_Transmittion_CH1 = sv_encrypted_transmittion_ch1;
			StateVariables.Add(sv_encrypted_transmittion_ch1);
			SVsDict.Add(3, sv_encrypted_transmittion_ch1);

			SV_Mute_Lock_CH1 sv_mute_lock_ch1 = new SV_Mute_Lock_CH1(this);
			m_SV_Mute_Lock_CH1 = sv_mute_lock_ch1;
			StateVariables.Add(sv_mute_lock_ch1);
			SVsDict.Add(4, sv_mute_lock_ch1);

			SV_Sync_Transmitter_CH1 sv_sync_transmitter_ch1 = new SV_Sync_Transmitter_CH1(this);
			m_SV_Sync_Transmitter_CH1 = sv_sync_transmitter_ch1;
			StateVariables.Add(sv_sync_transmitter_ch1);
			SVsDict.Add(5, sv_sync_transmitter_ch1);

			SV_Sync_Lock_CH1 sv_sync_lock_ch1 = new SV_Sync_Lock_CH1(this);
			m_SV_Sync_Lock_CH1 = sv_sync_lock_ch1;
			StateVariables.Add(sv_sync_lock_ch1);
			SVsDict.Add(6, sv_sync_lock_ch1);

			SV_BATLow_CH1 sv_batlow_ch1 = new SV_BATLow_CH1(this);
			m_SV_BATLow_CH1 = sv_batlow_ch1;
			StateVariables.Add(sv_batlow_ch1);
			SVsDict.Add(7, sv_batlow_ch1);

			SV_Name_Tx_CH1 sv_name_tx_ch1 = new SV_Name_Tx_CH1(this);
			m_SV_Name_Tx_CH1 = sv_name_tx_ch1;
			StateVariables.Add(sv_name_tx_ch1);
			SVsDict.Add(8, sv_name_tx_ch1);

			SV_Freq_CH1 sv_freq_ch1 = new SV_Freq_CH1(this);
			m_SV_Freq_CH1 = sv_freq_ch1;
			StateVariables.Add(sv_freq_ch1);
			SVsDict.Add(9, sv_freq_ch1);

			SV_Version_CH1 sv_version_ch1 = new SV_Version_CH1(this);
			m_SV_Version_CH1 = sv_version_ch1;
			StateVariables.Add(sv_version_ch1);
			// Key 10 is the extra slot that the RF classes do not have; here it holds the version
			// variable.
			SVsDict.Add(10, sv_version_ch1);

		}

		/// <summary>
		/// Empties and drops the lookup, then defers to the Tx base. The typed fields are left as
		/// they are.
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
	}

	/// <summary>
	/// Class DSR_Tx_CH2
	/// </summary>
	public class Obj_DSR_Tx_CH2 : ObjClassDSR700Tx
	{				
		private System.Collections.Generic.Dictionary<int, HodgeSV> m_SVsDict;

				/// <summary>
				/// Key 3 in this class holds SV_Encrypted_Transmission_CH2, whose type and property
				/// name are spelled differently from the matching CH1 Tx member. Code shared
				/// between the two Tx channels can reach both through SVsDict key 3 rather than
				/// through one property name.
				/// </summary>
				private SV_Rest_Play_Time_CH2 m_SV_Rest_Play_Time_CH2;				private SV_Transmittion_Power_CH2 m_SV_Transmittion_Power_CH2;				private SV_Transmitter_Muted_CH2 m_SV_Transmitter_Muted_CH2;				private SV_Encrypted_Transmission_CH2 m_SV_Encrypted_Transmission_CH2;				private SV_Mute_Lock_CH2 m_SV_Mute_Lock_CH2;				private SV_Sync_Transmitter_CH2 m_SV_Sync_Transmitter_CH2;				private SV_Sync_Lock_CH2 m_SV_Sync_Lock_CH2;				private SV_BATLow_CH2 m_SV_BATLow_CH2;				private SV_Name_Tx_CH2 m_SV_Name_Tx_CH2;				private SV_Freq_CH2 m_SV_Freq_CH2;				private SV_Version_CH2 m_SV_Version_CH2;		
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
										[System.ComponentModel.Browsable(false)][System.ComponentModel.ReadOnly(true)]		public System.Collections.Generic.Dictionary<int, HodgeSV> SVsDict { 
			get { return m_SVsDict; }
			private set { m_SVsDict = value; }
		}
				[System.ComponentModel.Browsable(false)]		public SV_Rest_Play_Time_CH2 SV_Rest_Play_Time_CH2 { 
			get { return m_SV_Rest_Play_Time_CH2; }
			set { m_SV_Rest_Play_Time_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Transmittion_Power_CH2 SV_Transmittion_Power_CH2 { 
			get { return m_SV_Transmittion_Power_CH2; }
			set { m_SV_Transmittion_Power_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Transmitter_Muted_CH2 SV_Transmitter_Muted_CH2 { 
			get { return m_SV_Transmitter_Muted_CH2; }
			set { m_SV_Transmitter_Muted_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Encrypted_Transmission_CH2 SV_Encrypted_Transmission_CH2 { 
			get { return m_SV_Encrypted_Transmission_CH2; }
			set { m_SV_Encrypted_Transmission_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Mute_Lock_CH2 SV_Mute_Lock_CH2 { 
			get { return m_SV_Mute_Lock_CH2; }
			set { m_SV_Mute_Lock_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Sync_Transmitter_CH2 SV_Sync_Transmitter_CH2 { 
			get { return m_SV_Sync_Transmitter_CH2; }
			set { m_SV_Sync_Transmitter_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Sync_Lock_CH2 SV_Sync_Lock_CH2 { 
			get { return m_SV_Sync_Lock_CH2; }
			set { m_SV_Sync_Lock_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_BATLow_CH2 SV_BATLow_CH2 { 
			get { return m_SV_BATLow_CH2; }
			set { m_SV_BATLow_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Name_Tx_CH2 SV_Name_Tx_CH2 { 
			get { return m_SV_Name_Tx_CH2; }
			set { m_SV_Name_Tx_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Freq_CH2 SV_Freq_CH2 { 
			get { return m_SV_Freq_CH2; }
			set { m_SV_Freq_CH2 = value; }
		}				[System.ComponentModel.Browsable(false)]		public SV_Version_CH2 SV_Version_CH2 { 
			get { return m_SV_Version_CH2; }
			set { m_SV_Version_CH2 = value; }
		}		
		/// <summary>
		/// Mirrors the CH1 Tx constructor: the Tx base receives this channel's integer and display
		/// name, and the same eleven positions are filled in the same order with the CH2 types. For
		/// example, key 9 holds SV_Freq_CH2, just as key 9 holds SV_Freq_CH1 in the other Tx class.
		/// </summary>
		public Obj_DSR_Tx_CH2 (object parent) : base(parent, 262144, "DSR Tx CH2")
		{
			ExplorerExcludeHelper = false;
			Info = " ";
			// Assigned through the private setter before the first Add call, as in the other three
			// classes.
			SVsDict = new Dictionary<int, HodgeSV>();

			SV_Rest_Play_Time_CH2 sv_rest_play_time_ch2 = new SV_Rest_Play_Time_CH2(this);
			m_SV_Rest_Play_Time_CH2 = sv_rest_play_time_ch2;
			StateVariables.Add(sv_rest_play_time_ch2);
			SVsDict.Add(0, sv_rest_play_time_ch2);

			SV_Transmittion_Power_CH2 sv_transmittion_power_ch2 = new SV_Transmittion_Power_CH2(this);
			m_SV_Transmittion_Power_CH2 = sv_transmittion_power_ch2;
			StateVariables.Add(sv_transmittion_power_ch2);
			SVsDict.Add(1, sv_transmittion_power_ch2);

			SV_Transmitter_Muted_CH2 sv_transmitter_muted_ch2 = new SV_Transmitter_Muted_CH2(this);
			m_SV_Transmitter_Muted_CH2 = sv_transmitter_muted_ch2;
			StateVariables.Add(sv_transmitter_muted_ch2);
			SVsDict.Add(2, sv_transmitter_muted_ch2);

			SV_Encrypted_Transmission_CH2 sv_encrypted_transmission_ch2 = new SV_Encrypted_Transmission_CH2(this);
			m_SV_Encrypted_Transmission_CH2 = sv_encrypted_transmission_ch2;
			StateVariables.Add(sv_encrypted_transmission_ch2);
			// A repeated key at any of these Add calls would throw ArgumentException and leave
			// construction incomplete.
			SVsDict.Add(3, sv_encrypted_transmission_ch2);

			SV_Mute_Lock_CH2 sv_mute_lock_ch2 = new SV_Mute_Lock_CH2(this);
			m_SV_Mute_Lock_CH2 = sv_mute_lock_ch2;
			StateVariables.Add(sv_mute_lock_ch2);
			SVsDict.Add(4, sv_mute_lock_ch2);

			SV_Sync_Transmitter_CH2 sv_sync_transmitter_ch2 = new SV_Sync_Transmitter_CH2(this);
			m_SV_Sync_Transmitter_CH2 = sv_sync_transmitter_ch2;
			StateVariables.Add(sv_sync_transmitter_ch2);
			SVsDict.Add(5, sv_sync_transmitter_ch2);

			SV_Sync_Lock_CH2 sv_sync_lock_ch2 = new SV_Sync_Lock_CH2(this);
			m_SV_Sync_Lock_CH2 = sv_sync_lock_ch2;
			StateVariables.Add(sv_sync_lock_ch2);
			SVsDict.Add(6, sv_sync_lock_ch2);

			SV_BATLow_CH2 sv_batlow_ch2 = new SV_BATLow_CH2(this);
			m_SV_BATLow_CH2 = sv_batlow_ch2;
			StateVariables.Add(sv_batlow_ch2);
			SVsDict.Add(7, sv_batlow_ch2);

			SV_Name_Tx_CH2 sv_name_tx_ch2 = new SV_Name_Tx_CH2(this);
			m_SV_Name_Tx_CH2 = sv_name_tx_ch2;
			StateVariables.Add(sv_name_tx_ch2);
			SVsDict.Add(8, sv_name_tx_ch2);

			SV_Freq_CH2 sv_freq_ch2 = new SV_Freq_CH2(this);
			m_SV_Freq_CH2 = sv_freq_ch2;
			StateVariables.Add(sv_freq_ch2);
			SVsDict.Add(9, sv_freq_ch2);

			SV_Version_CH2 sv_version_ch2 = new SV_Version_CH2(this);
			m_SV_Version_CH2 = sv_version_ch2;
			StateVariables.Add(sv_version_ch2);
			// Last registration; afterwards StateVariables has grown by eleven and SVsDict holds
			// keys 0 to 10.
			SVsDict.Add(10, sv_version_ch2);

		}

		/// <summary>
		/// Same two-step teardown as the other classes: drop the local lookup, then run the base
		/// Dispose.
		/// </summary>
		public override void Dispose()
		{
			if (m_SVsDict != null)
			{
				m_SVsDict.Clear();
				m_SVsDict = null;
			}
			// Runs even when the dictionary was already null from an earlier call, so repeated
			// disposal depends on the base class tolerating it.
			base.Dispose();
		}
	}
}

/*
 * Builds the eight meter SVs for both channels: audio level, RF level, and compressor and limiter
 * gain reduction. Each SV is reachable through a typed property, through the inherited
 * StateVariables collection and under keys 0 to 7 in SVsDict. The constructor does all of the
 * wiring in one pass, and Dispose clears and drops the key map before the base cleanup runs.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.Resources;
	using System.ComponentModel;
	using Caliburn.Micro;
	

	/// <summary>
	/// The base constructor receives the parent, the numeric code 131072u and the display name "DSR
	/// Levels".
	/// </summary>
	public class Obj_DSR_Levels: ObjClassDSR700Levels
	{
		[Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
				
		/// <summary>
		/// Map from position key to SV. Only the constructor fills it, and Dispose sets it to null.
		/// </summary>
		Dictionary<Int32, HodgeSV> m_SVsDict;
		[Browsable (false)]
		[ReadOnly(true)]
		public Dictionary<Int32, HodgeSV> SVsDict
		{
			get { return m_SVsDict; }
			private set { m_SVsDict = value;}
		}
		
		SV_AF_Level_CH1 m_SV_AF_Level_CH1;
		[Browsable(false)]
		public SV_AF_Level_CH1 SV_AF_Level_CH1
		{
			get {return m_SV_AF_Level_CH1;} 
			// Assigning here replaces only the field; SVsDict and StateVariables keep the instance
			// created in the constructor.
			set {m_SV_AF_Level_CH1 = value;}
		}
		SV_AF_Level_CH2 m_SV_AF_Level_CH2;
		[Browsable(false)]
		public SV_AF_Level_CH2 SV_AF_Level_CH2
		{
			get {return m_SV_AF_Level_CH2;} 
			set {m_SV_AF_Level_CH2 = value;}
		}
		SV_RF_Level_CH1 m_SV_RF_Level_CH1;
		[Browsable(false)]
		public SV_RF_Level_CH1 SV_RF_Level_CH1
		{
			get {return m_SV_RF_Level_CH1;} 
			set {m_SV_RF_Level_CH1 = value;}
		}
		SV_RF_Level_CH2 m_SV_RF_Level_CH2;
		[Browsable(false)]
		public SV_RF_Level_CH2 SV_RF_Level_CH2
		{
			get {return m_SV_RF_Level_CH2;} 
			set {m_SV_RF_Level_CH2 = value;}
		}
		SV_Reduction_Gain_Compressor_CH1 m_SV_Reduction_Gain_Compressor_CH1;
		[Browsable(false)]
		public SV_Reduction_Gain_Compressor_CH1 SV_Reduction_Gain_Compressor_CH1
		{
			get {return m_SV_Reduction_Gain_Compressor_CH1;} 
			set {m_SV_Reduction_Gain_Compressor_CH1 = value;}
		}
		SV_Reduction_Gain_Compressor_CH2 m_SV_Reduction_Gain_Compressor_CH2;
		[Browsable(false)]
		public SV_Reduction_Gain_Compressor_CH2 SV_Reduction_Gain_Compressor_CH2
		{
			get {return m_SV_Reduction_Gain_Compressor_CH2;} 
			set {m_SV_Reduction_Gain_Compressor_CH2 = value;}
		}
		SV_Reduction_Gain_Limiter_CH1 m_SV_Reduction_Gain_Limiter_CH1;
		[Browsable(false)]
		public SV_Reduction_Gain_Limiter_CH1 SV_Reduction_Gain_Limiter_CH1
		{
			get {return m_SV_Reduction_Gain_Limiter_CH1;} 
			set {m_SV_Reduction_Gain_Limiter_CH1 = value;}
		}
		SV_Reduction_Gain_Limiter_CH2 m_SV_Reduction_Gain_Limiter_CH2;
		[Browsable(false)]
		public SV_Reduction_Gain_Limiter_CH2 SV_Reduction_Gain_Limiter_CH2
		{
			get {return m_SV_Reduction_Gain_Limiter_CH2;} 
			set {m_SV_Reduction_Gain_Limiter_CH2 = value;}
		}
		
		/// <summary>
		/// Keys alternate between channels, with CH1 on even keys and CH2 on odd keys. For example,
		/// the audio level pair sits at keys 0 and 1, the RF pair at 2 and 3, compressor reduction
		/// at 4 and 5, and limiter reduction at 6 and 7.
		/// </summary>
		public Obj_DSR_Levels (object parent):
			base(parent, 131072u, "DSR Levels")
		{
			#region branch ObjectStruct infos
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: DSR700, holding the Levelmeters SVs ";
			#endregion
	
			// The map has to exist before the first Add; otherwise adding key 0 would throw a
			// NullReferenceException.
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
			// Each block constructs the SV with this as owner, stores it in the typed field,
			// appends it to StateVariables and adds it to the map. Add throws on a repeated key,
			// so a new SV needs an unused one.
			SV_AF_Level_CH1 sv_AF_Level_CH1 = new SV_AF_Level_CH1 (this);
		    m_SV_AF_Level_CH1 = sv_AF_Level_CH1;
		    StateVariables.Add(sv_AF_Level_CH1);						
			m_SVsDict.Add(0, sv_AF_Level_CH1);
			
			SV_AF_Level_CH2 sv_AF_Level_CH2 = new SV_AF_Level_CH2 (this);
		    m_SV_AF_Level_CH2 = sv_AF_Level_CH2;
		    StateVariables.Add(sv_AF_Level_CH2);						
			m_SVsDict.Add(1, sv_AF_Level_CH2);
			
			SV_RF_Level_CH1 sv_RF_Level_CH1 = new SV_RF_Level_CH1 (this);
		    m_SV_RF_Level_CH1 = sv_RF_Level_CH1;
		    StateVariables.Add(sv_RF_Level_CH1);						
			m_SVsDict.Add(2, sv_RF_Level_CH1);
			
			SV_RF_Level_CH2 sv_RF_Level_CH2 = new SV_RF_Level_CH2 (this);
		    m_SV_RF_Level_CH2 = sv_RF_Level_CH2;
		    StateVariables.Add(sv_RF_Level_CH2);						
			m_SVsDict.Add(3, sv_RF_Level_CH2);
			
			SV_Reduction_Gain_Compressor_CH1 sv_Reduction_Gain_Compressor_CH1 = new SV_Reduction_Gain_Compressor_CH1 (this);
		    m_SV_Reduction_Gain_Compressor_CH1 = sv_Reduction_Gain_Compressor_CH1;
		    StateVariables.Add(sv_Reduction_Gain_Compressor_CH1);						
			m_SVsDict.Add(4, sv_Reduction_Gain_Compressor_CH1);
			
			SV_Reduction_Gain_Compressor_CH2 sv_Reduction_Gain_Compressor_CH2 = new SV_Reduction_Gain_Compressor_CH2 (this);
		    m_SV_Reduction_Gain_Compressor_CH2 = sv_Reduction_Gain_Compressor_CH2;
		    StateVariables.Add(sv_Reduction_Gain_Compressor_CH2);						
			m_SVsDict.Add(5, sv_Reduction_Gain_Compressor_CH2);
			
			SV_Reduction_Gain_Limiter_CH1 sv_Reduction_Gain_Limiter_CH1 = new SV_Reduction_Gain_Limiter_CH1 (this);
		    m_SV_Reduction_Gain_Limiter_CH1 = sv_Reduction_Gain_Limiter_CH1;
		    StateVariables.Add(sv_Reduction_Gain_Limiter_CH1);						
			m_SVsDict.Add(6, sv_Reduction_Gain_Limiter_CH1);
			
			SV_Reduction_Gain_Limiter_CH2 sv_Reduction_Gain_Limiter_CH2 = new SV_Reduction_Gain_Limiter_CH2 (this);
		    m_SV_Reduction_Gain_Limiter_CH2 = sv_Reduction_Gain_Limiter_CH2;
		    StateVariables.Add(sv_Reduction_Gain_Limiter_CH2);						
			// The last key is 7, so the map holds eight entries, matching the eight typed
			// properties.
			m_SVsDict.Add(7, sv_Reduction_Gain_Limiter_CH2);
			
		}//Init


		#region IDisposable pattern

		/// <summary>
		/// Clears the map and sets it to null, then calls the base Dispose. After this, SVsDict
		/// returns null, while the typed fields still hold their SVs.
		/// </summary>
		public override void Dispose()
		{
			// Because of the null check, a repeated call skips the clear instead of throwing.
			if (m_SVsDict != null)
			{
				m_SVsDict.Clear();
				m_SVsDict = null;
			}
		    base.Dispose();
		}
		#endregion
	}//Obj_DSR_Levels
}//ns

/*
 * Builds the SR LevelMeters object on ObjClassSR4000LevelMeters at address 524288, with no class
 * id passed here, holding three meter state variables: AF level under key 0, RF level A under key
 * 1 and RF level B under key 2. Each takes this object as its parent and is kept in a typed
 * property, the inherited StateVariables list and SVsDict. Dispose empties and nulls SVsDict, then
 * disposes the base.
 */
namespace TELTANEX.VELROVEL.Storage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// SR4000/4500 AF and RF level meters; registered under indices 0 to 2 in SVsDict, in creation order.
	/// </summary>
	public class Obj_SR_LevelMeters: ObjClassSR4000LevelMeters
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
		
		SV_SR_AF_Level m_SV_SR_AF_Level;
		[Browsable(false)]
		public SV_SR_AF_Level SV_SR_AF_Level
		{
			get {return m_SV_SR_AF_Level;} 
			set {m_SV_SR_AF_Level = value;}
		}
		SV_SR_RF_LevelA m_SV_SR_RF_LevelA;
		[Browsable(false)]
		public SV_SR_RF_LevelA SV_SR_RF_LevelA
		{
			get {return m_SV_SR_RF_LevelA;} 
			set {m_SV_SR_RF_LevelA = value;}
		}
		SV_SR_RF_LevelB m_SV_SR_RF_LevelB;
		[Browsable(false)]
		public SV_SR_RF_LevelB SV_SR_RF_LevelB
		{
			get {return m_SV_SR_RF_LevelB;} 
			set {m_SV_SR_RF_LevelB = value;}
		}
		
		public Obj_SR_LevelMeters (object parent):
			base(parent, 524288u, "SR LevelMeters")
		{
			this.ExplorerExcludeHelper = false;
			this.Info = "Object: SR4000/4500 AF and RF level meters ";
	
			m_SVsDict = new Dictionary<Int32, HodgeSV>();
			
			// The AF level is registered first; the two RF levels follow in A then B order, which
			// sets keys 1 and 2.
			SV_SR_AF_Level sv_0 = new SV_SR_AF_Level (this);
		    m_SV_SR_AF_Level = sv_0;
		    StateVariables.Add(sv_0);
			m_SVsDict.Add(0, sv_0);
			
			SV_SR_RF_LevelA sv_1 = new SV_SR_RF_LevelA (this);
		    m_SV_SR_RF_LevelA = sv_1;
		    StateVariables.Add(sv_1);
			m_SVsDict.Add(1, sv_1);
			
			SV_SR_RF_LevelB sv_2 = new SV_SR_RF_LevelB (this);
		    m_SV_SR_RF_LevelB = sv_2;
		    StateVariables.Add(sv_2);
			m_SVsDict.Add(2, sv_2);
			
		}//Init

		/// <summary>
		/// Clears the dictionary only while it is still set, so repeated calls reach base.Dispose
		/// without touching a null reference.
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
	}//Obj_SR_LevelMeters
}//ns

using System.ComponentModel;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// Klasse: ObjClassSR4000RFPreset
	///   Basis ClassID: 354 (0x0162)
	///   Vererbt von: HodgeObject
	///   Beschreibung: SR4000 RF-Presets. Dies sind die Basisklasse für alle rfXpreset[ x ] Objekte.
	/// </summary>
	public class ObjClassSR4000RFPreset : HodgeObject
	{
		#region PRIVATE MEMBERS

		#endregion

		#region PUBLIC PARAMETERS

		/// <summary>
		/// Hidden from property grids; the getter always returns the same fixed text.
		/// </summary>
		[Browsable(false)]
		public string VersionOfGenerationBase
		{
			get
			{
				//===VersionOfGeneration BEGIN===
				return "11 05 17-15:14";
				//===VersionOfGeneration END===
			}
		}

		#endregion

		#region CONSTRUCTOR

		/// <summary>
		/// Standard Konstruktor.
		/// </summary>
		public ObjClassSR4000RFPreset(object parent, uint address, string name)
			: base(parent, 354, address, name)
		{
			
		}

		/// <summary>
		/// Shorter form passes ClassID 354 to the base and uses the class name as the object name,
		/// unlike the named overload.
		/// </summary>
		public ObjClassSR4000RFPreset(object parent, uint address)
			: base(parent, 354, address, "ObjClassSR4000RFPreset")
		{
            //---------Hodge Start --------
            Info = "";
            //---------Hodge End ----------                  
        }

		#endregion

		#region PUBLIC METHODS

		#endregion

	}
}

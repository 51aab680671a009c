using System.ComponentModel;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// Klasse: ObjClassUDDGeneral
	///   Basis ClassID: 365 (0x016D)
	///   Vererbt von: HodgeObject
	///   Beschreibung: BASISKLASSE ALLER UDD OBJEKTE
	/// </summary>
	public class ObjClassUDDGeneral : HodgeObject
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
		public ObjClassUDDGeneral(object parent, uint address, string name)
			: base(parent, 365, address, name)
		{
			
		}

		/// <summary>
		/// Shorter form passes ClassID 365 to the base and uses the class name as the object name,
		/// unlike the named overload.
		/// </summary>
		public ObjClassUDDGeneral(object parent, uint address)
			: base(parent, 365, address, "ObjClassUDDGeneral")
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

using System.ComponentModel;
using TELTANEX.VALRIBEX.Storage;

namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// Klasse: ObjClassSR4000Tx
	///   Basis ClassID: 356 (0x0164)
	///   Vererbt von: HodgeObject
	///   Beschreibung: Basisklasse für SR4000 Tx[x] Objekte
	/// </summary>
	public class ObjClassSR4000Tx : HodgeObject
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
		public ObjClassSR4000Tx(object parent, uint address, string name)
			: base(parent, 356, address, name)
		{
			
		}

		/// <summary>
		/// Shorter form passes ClassID 356 to the base and uses the class name as the object name,
		/// unlike the named overload.
		/// </summary>
		public ObjClassSR4000Tx(object parent, uint address)
			: base(parent, 356, address, "ObjClassSR4000Tx")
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

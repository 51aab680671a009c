using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AF
	/// </summary>
	public class SV_Brain_AudioLevel_1 : SVClassAFLevel
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// Level value with SVClass_Id 0 and no unit. Range and scaling come from SVClassAFLevel,
		/// not from this class.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_Brain_AudioLevel_1(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					0 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_NONE),
					"Brain AudioLevel_1" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so these assignments override the base
			// defaults.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AF
	/// </summary>
	public class SV_Brain_LedButton6 : SVClassOnOff
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// On/off button LED with SVClass_Id 13. The next id, 14, is used by the device state.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_Brain_LedButton6(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					13 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_NONE),
					"Brain LedButton6" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so these assignments override the base
			// defaults.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AB
	/// </summary>
	public class SV_Brain_RF_FirmwareVersion : SVClassString
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// String value with SVClass_Id 3, no unit, at display access level 0. It pairs with RF
		/// hardware version at id 2.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_Brain_RF_FirmwareVersion(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					3 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_NONE),
					"Brain RF_FirmwareVersion" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so these assignments override the base
			// defaults.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

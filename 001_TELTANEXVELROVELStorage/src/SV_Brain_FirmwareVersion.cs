using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AB
	/// </summary>
	public class SV_Brain_FirmwareVersion : SVClassString
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// String value with SVClass_Id 1. Among the string ids, hardware is 0, firmware is 1, RF
		/// hardware is 2 and RF firmware is 3.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_Brain_FirmwareVersion(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					1 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_NONE),
					"Brain_FirmwareVersion" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so these assignments override the base
			// defaults.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

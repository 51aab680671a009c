using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AB
	/// </summary>
	public class SV_Brain_RF_HardwareVersion : SVClassString
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// String value with SVClass_Id 2. It sits between the device firmware id (1) and the RF
		/// firmware id (3).
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_Brain_RF_HardwareVersion(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					2 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_NONE),
					"Brain RF_HardwareVersion" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so these assignments override the base
			// defaults.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

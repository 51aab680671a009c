using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AB
	/// </summary>
	public class SV_Brain_HardwareVersion : SVClassString
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// String value with SVClass_Id 0. Its name uses an underscore ("Brain_HardwareVersion"),
		/// whereas the RF entries use a space.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_Brain_HardwareVersion(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					0 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_NONE),
					"Brain_HardwareVersion" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so these assignments override the base
			// defaults.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AF
	/// </summary>
	public class SV_Brain_Debug_Status : SVClassBrainDebugStatus
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// Debug status with SVClass_Id 1 and no unit. Its value handling comes from
		/// SVClassBrainDebugStatus.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_Brain_Debug_Status(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					1 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_NONE),
					"Brain Debug_Status" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so these assignments override the base
			// defaults.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AF
	/// </summary>
	public class SV_Brain_Debug_Text : SVClassBrainFreqStr
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// Debug text value, SVClass_Id 6, in MHz at access level 0. Range and value type come from
		/// SVClassBrainFreqStr.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_Brain_Debug_Text(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					6 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_MHZ),
					"Brain Debug_Text" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so these two assignments override whatever the
			// base set.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

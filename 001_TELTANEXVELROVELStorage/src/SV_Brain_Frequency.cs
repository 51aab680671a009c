using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AF
	/// </summary>
	public class SV_Brain_Frequency : SVClassBrainFrequency
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// Frequency, SVClass_Id 7, in MHz. It inherits the 699000..701000 bounds and the 700000
		/// default from SVClassBrainFrequency.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_Brain_Frequency(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					7 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_MHZ),
					"Brain Frequency" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so these assignments override the base
			// defaults.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

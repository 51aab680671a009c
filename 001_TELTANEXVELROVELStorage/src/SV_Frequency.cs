using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AF
	/// </summary>
	public class SV_Frequency : SVClassRFFreq
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// Frequency, SVClass_Id 0, in MHz. Range and type come from SVClassRFFreq, and its stamp
		/// differs from the Brain classes.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "14 10 09-12:39"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_Frequency(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					0 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_MHZ),
					"Frequency" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so the values set here win.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

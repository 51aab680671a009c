using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AF
	/// </summary>
	public class SV_Brain_LedButton5 : SVClassOnOff
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// On/off button LED with SVClass_Id 12, no unit, at display access level 0. It is one of
		/// six button values.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_Brain_LedButton5(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					12 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_NONE),
					"Brain LedButton5" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so these assignments override the base
			// defaults.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

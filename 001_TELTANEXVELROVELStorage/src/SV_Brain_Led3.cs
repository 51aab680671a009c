using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AF
	/// </summary>
	public class SV_Brain_Led3 : SVClassOnOff
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// On/off value with SVClass_Id 5. After this the LED ids jump to 8, because 6 and 7 are
		/// taken by debug text and frequency.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_Brain_Led3(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					5 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_NONE),
					"Brain Led3" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so the values set here win.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

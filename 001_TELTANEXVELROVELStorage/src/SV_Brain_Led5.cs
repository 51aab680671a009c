using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AF
	/// </summary>
	public class SV_Brain_Led5 : SVClassOnOff
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// On/off value with SVClass_Id 9, no unit, at display access level 0. It shares the on/off
		/// class with the buttons.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_Brain_Led5(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					9 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_NONE),
					"Brain Led5" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so the values set here win.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

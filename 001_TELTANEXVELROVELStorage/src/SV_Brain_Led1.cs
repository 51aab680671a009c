using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AF
	/// </summary>
	public class SV_Brain_Led1 : SVClassOnOff
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// On/off value with SVClass_Id 3. LED ids are not sequential: Led1 to Led3 use 3 to 5 and
		/// Led4 to Led6 use 8 to 10.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_Brain_Led1(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					3 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_NONE),
					"Brain Led1" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so the values set here win.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AB
	/// </summary>
	public class SV_Name : SVClassString
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// String value with SVClass_Id 1, no unit, at display access level 0. Its text handling
		/// comes from SVClassString.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "14 10 09-12:39"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_Name(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					1 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_NONE),
					"Name" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so the values set here win.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

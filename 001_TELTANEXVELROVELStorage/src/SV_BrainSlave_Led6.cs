using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AF
	/// </summary>
	public class SV_BrainSlave_Led6 : SVClassOnOff
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// Slave on/off LED with SVClass_Id 10, the same id that Brain Led6 uses.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_BrainSlave_Led6(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					10 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_NONE),
					"BrainSlave Led6" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so the values set here win.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

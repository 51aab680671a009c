using System;
using System.Security;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VELROVEL.Storage
{
	/// <summary>
	/// SV-Klasse AF
	/// </summary>
	public class SV_Brain_DeviceState : SVClassPowerState
	{
		#region VersionOfGenerationBase ...
		/// <summary>
		/// Device state, SVClass_Id 14, with no unit. Its behaviour comes from SVClassPowerState,
		/// which is not the on/off class used by the LEDs.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
		#endregion

		/// <summary>Konstruktor
		/// generiert von ObjectEditor
		/// </summary>
		public SV_Brain_DeviceState(TELTANEX.VALRIBEX.Storage.Object parent)
			: base(parent, 
					14 /*SVClass_Id*/ , 
					(Foundation.eSvUnits.UNIT_NONE),
					"Brain DeviceState" /*name*/,
					0 /*display access level*/ )
		{
			// This runs after the base constructor, so these assignments override the base
			// defaults.
			ExplorerExcludeHelper = false;
			Info = " ";
		}
	}
}

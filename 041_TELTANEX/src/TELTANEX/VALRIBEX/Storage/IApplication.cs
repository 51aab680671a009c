using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.Panels;
using Utilities;



namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Interface for the main Soundweb Designer application.
	/// </summary>
    public interface IApplication : ISimpleApplication, IAdvancedHostForm, ISimpleFormHost, IDeviceFileHandler, IApplicationFeedback, IBrowserNavigator
	{
		/// <summary>
		/// Collection of venue file parameters and panels included with the active venue.
		/// </summary>
		MasterVenueRecallCollection VenueRecalls { get; }

		/// <summary>
		/// Lets an operation run without recording undo steps; it has to be reset afterwards or
		/// later edits are lost to undo.
		/// </summary>
		bool IgnoreUndo { get; set; }
		void UpdateEditMenus();
		/// <summary>
		/// Disable and enable calls come in pairs, so shortcuts do not stay off after a modal
		/// operation.
		/// </summary>
		void DisableMenuShortcuts();
		void EnableMenuShortcuts();
        /// <summary>
        /// Indicates whether Soundweb Designer is allowing new venues to be added
        /// by restricting commands that would cause that behaviour.
        /// </summary>
        bool AllowAddNewVenue { get; set; }
		Rectangle GetCurrentVenueViewRectangle();
		bool RecycleWindows { get; }

		void ImportVenueFile();
		void ExportVenueFile();
		/// <summary>
		/// Takes the imported venue stream and returns a stream with the panel conflicts resolved.
		/// </summary>
		MemoryStream ResolveImportedPanelConflicts(MemoryStream venueStream);

		DialogResult ClickToolsOptionsForm(object sender, EventArgs e, OptionsForms formToShow);
		void ConfigureAccessControl(bool fromRightClick);
	} // IApplication
}

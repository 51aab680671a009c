/*
 * Declares what a host window must offer, beyond the simple form host it extends, to open, find,
 * dock, replace and close panel forms.
 */
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.Panels;

namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Defines methods for hosting panel child windows.
	/// </summary>
	public interface IAdvancedHostForm : ISimpleFormHost
	{
		bool IsPanelActive(Utilities.FormId formId);

		bool IsOpeningMultiplePanels { get; set; }

		/// <summary>
		/// Takes a node before a form is launched and returns a bool answer.
		/// </summary>
		bool PreFormLaunchAccessCheck(Node n);

		void DockFormBaseWindows();

		Utilities.FormProxy GetForm(Utilities.FormId formId);
		Utilities.FormProxy FindForm(Utilities.FormId formId);
		void ReplacePanel(Utilities.FormProxy newProxy);
		void HostForm(IFormPane formPane, Utilities.FormStates formState);
		void CloseForm(Utilities.FormId formToClose, bool closeChildren, bool closeDesigner);
	} // IAdvancedHostForm
}

/*
 * Shows the import dialog through the window governor taken from the IoC container. A confirmation
 * returns the chosen options only when the dialog result is true, and null otherwise.
 */
using Foundation.Interfaces;

namespace PMComponents.SystemGroupFormat.SGFUpdate
{
	internal class SGFUpdateMessages : ISGFUpdateMessages
	{
		private readonly IWindowGovernor _windowGoverner;

		public SGFUpdateMessages()
		{
			_windowGoverner = Caliburn.Micro.IoC.Get<IWindowGovernor>();
		}

		public ISGFUpdateOptions ShowConfirmationMessage(bool showOptions)
		{
			ISGFUpdateOptions options = null;
			var dvm = new ViewModels.SGFImportDialogViewModel(null, showOptions);
			var result = _windowGoverner.ShowDialog(dvm);
			if (result.HasValue && result.Value)
			{
				options = dvm.SGFUpdateOptions;
			}
			return options;
		}

		public void ShowErrorMessage(string error)
		{
			var dvm = new ViewModels.SGFImportDialogViewModel(error, false);
			_windowGoverner.ShowDialog(dvm);
		}
	}
}

/*
 * Builds and shows the crash-reporting disclaimer dialog. BuildDialog resolves the disclaimer view
 * model from the composition root and subscribes it with the grim reaper, so the root releases it
 * later. ShowDialog calls BuildDialog, then passes the model and a fresh set of window options to
 * the window governor.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;
using Foundation;
using Foundation.Interfaces;
using PMShell.Factories;
using PMShell.Interfaces;

namespace PMShell.Factories
{
	public class CrashReporterOption : ICrashReporterOption
	{
		// doing this because when this class is finally released
		// need to release the RaygunDisclaimerViewModel
		private readonly IGrimReaper _grimReaper;
		private readonly IWindowGovernor _windowGovernor;

		public CrashReporterOption(IGrimReaper grimReaper, IWindowGovernor windowGovernor)
		{
			GuardClause.Confirm("ShellViewModel constructor.", grimReaper, windowGovernor);

			_grimReaper = grimReaper;
			_windowGovernor = windowGovernor;
		}

		#region public interface

		public IRaygunDisclaimerViewModel BuildDialog()
		{
			var result = PMCompositionRoot.Instance.Resolve(typeof(IRaygunDisclaimerViewModel), true) as IRaygunDisclaimerViewModel;
			// Releasing through the composition root when the reaper fires stops resolved view
			// models from piling up in the container.
			_grimReaper.SubscribeForFuneralInvitation(result,
				x => PMCompositionRoot.Instance.Release(x));
			return result;
		}

		/// <summary>
		/// Built anew on each call: the dialog shows in the taskbar, cannot be resized, and takes
		/// its icon from a pack URI in the PerformanceManager assembly.
		/// </summary>
		private Dictionary<string, object> DialogOptions()
		{
			var dialogOptions = new Dictionary<string, object>();
			dialogOptions.Add("ShowInTaskbar", true);
			dialogOptions.Add("ResizeMode", ResizeMode.NoResize);
			string pack = string.Format("pack://application:,,,/{0};component/Resources/LargeIcons/Options.png", "PerformanceManager");
			var image = new BitmapImage(
				new Uri(pack, UriKind.RelativeOrAbsolute));
			dialogOptions.Add("Icon", image);
			return dialogOptions;
		}

		public void ShowDialog()
		{
			var model = BuildDialog();
			_windowGovernor.ShowDialog(model, null, DialogOptions());
		}
		#endregion
	}
}

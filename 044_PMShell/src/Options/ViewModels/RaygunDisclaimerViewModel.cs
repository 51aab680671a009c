/*
 * Backs a floating disclaimer window about crash reporting. The constructor checks its three
 * dependencies, then Initialize sets the title, builds the window remote from the crash reporter's
 * BuildDialog, and loads the current consent. AllowCrashReporting reads and writes the general
 * settings preferences directly and raises change notification, so the view's toggle writes
 * straight into those preferences. A detail click shows a fixed sample report in a message box,
 * and a close click closes the screen.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using PMShell.Interfaces;
using System.Windows;
using PMShell.Options.Views;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Controls;
using Utilities;
using Infragistics.Windows.DockManager.Events;
using Infragistics.Windows.DockManager;
using Foundation;
using Foundation.Interfaces;
using Foundation.Extensions;

namespace PMShell.Options.ViewModels
{
	[UseView("PMShell.Options.Views.RaygunDisclaimerView", true)]
	public class RaygunDisclaimerViewModel : Screen, IRaygunDisclaimerViewModel, IExampleScreenViewModel, IWindowViewModel, IHaveDockingPrecedence
	{
		private readonly IGeneralSettingsPreferences _preferences;
		private readonly ICommonRemoteFactory _commonRemoteFactory;
		private readonly ICrashReporterOption _crashReporter;

		/// <summary>
		/// Fixed sample text whose only use is as the body of the message box in OnDetailClicked.
		/// </summary>
		private const string RaygunExampleReport = 
@"
'MachineName': 'MyComputer',
'Version': '1.50.0.221',
'Error': {
    'Data': [
        {
            'Key': {}
        }
    ],
        <Stack Trace> 
    ]
},
'Environment': {
    'ProcessorCount': 0,
    'OSVersion': '6.1.7601.65536',
    'WindowBoundsWidth': 1200,
    'WindowBoundsHeight': 3840,
    'Cpu': 'Intel(R) Core(TM) i7-3840QM CPU @ 2.80GHz',
    'Architecture': 'AMD64',
    'TotalVirtualMemory': 8388607,
    'AvailableVirtualMemory': 8387318,
    'DiskSpaceFree': [
        118.65185928344727
    ],
    'TotalPhysicalMemory': 7826,
    'AvailablePhysicalMemory': 4474,
    'UtcOffset': -6,
    'Locale': 'English (United States)'
},
'Client': {
    'Name': 'Raygun4Net',
    'Version': '2.0.0.0',
    'ClientUrl': 'https://github.com/MindscapeHQ/raygun4net'
},
'Tags': [
    'UNHANDLED'
]";

		public RaygunDisclaimerViewModel(ICommonRemoteFactory commonRemoteFactory, ICrashReporterOption crashReporter, IGeneralSettingsPreferences preferences)
		{
			// Checked before any field is set, because Initialize dereferences all three
			// dependencies.
			GuardClause.Confirm("RaygunDisclaimerViewModel constructor.", preferences, crashReporter, commonRemoteFactory);

			_preferences = preferences;
			_commonRemoteFactory = commonRemoteFactory;
			_crashReporter = crashReporter;

			Initialize();
		}

		protected void Initialize()
		{
			DisplayName = "Talvitra Crash Reporting Disclaimer";
			Remote = _commonRemoteFactory.CreateRemote(_crashReporter.BuildDialog, WaysToDisappear.Close);
			// Going through the setter writes the same value back to the preferences and raises
			// one change notification for the view.
			AllowCrashReporting = _preferences.AllowCrashReporting;
		}

		#region IUserContentRendering

		public Brush BackgroundColor { get { return CustomBrushes.DarkBackground; } }

		public void OnDetailClicked(object sender, MouseEventArgs args)
		{
			WPFMessageBoxResult result = WPFMessageBox.Show("Example Crash Report", RaygunExampleReport, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Information);
		}
		
		public bool AllowCrashReporting 
		{ 
			// There is no backing field, so the preferences object is the only store of this
			// value. Changes made elsewhere show on the next read, but only this setter raises the
			// notification.
			get {  return _preferences.AllowCrashReporting; } 
			set { 
		
				_preferences.AllowCrashReporting = value; 
				NotifyOfPropertyChange(() =>AllowCrashReporting); 
				}
		}
		public void OnCloseClicked(object sender, MouseEventArgs args)
		{
			TryClose();
		}

		#endregion 

		#region IWindowViewModel

		public IWindowRemote Remote { get; private set; }

		#endregion IWindowViewModel

		#region docking properties

		/// <summary>
		/// Each read builds a new settings instance that places the pane as floating.
		/// </summary>
		public DockManagerSettings DefaultDisplaySettings { get { return new DockManagerSettings(true, PaneLocation.Floating, false, false, false, true); } }

		public DocumentOrderOptions DockOrder { get { return DocumentOrderOptions.FlightRecord; } }

		/// <summary>
		/// Null here means the disclaimer is tied to no venue element.
		/// </summary>
		public IVenueElementKey AssociatedElementKey { get { return null; } }

		public bool ReplacesViewsOfSameOrder { get { return true; } }

		#endregion
	}
}

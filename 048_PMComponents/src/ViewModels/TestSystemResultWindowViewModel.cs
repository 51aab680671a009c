/*
 * Backs a floating window for system test results that exists only while the state machine is in
 * PMIdentifyingAll mode. It subscribes to that mode's changes at construction, and when a mode
 * change leaves the mode it clears the circuit test report and closes itself.
 */
using System;
using System.ComponentModel;
using PMComponents.Properties;
using Foundation;
using Foundation.Interfaces;
using Caliburn.Micro;

namespace PMComponents.ViewModels
{
    public class TestSystemResultWindowViewModel : Screen, ITestSystemResult, IHandleModeChanged<IModeChangedMessage>
    {

        #region IWindowViewModel

        readonly IWindowRemote _remote;
        private IStateMachine _stateMachine;
        public TestSystemResultWindowViewModel(ICommonRemoteFactory commonremoteFactory, IStateMachine stateMachine)
        {
            // The remote is created once here and held in a read-only field, so Remote always
            // returns the same instance.
            _remote = commonremoteFactory.CreateRemote(() => this, WaysToDisappear.OnOffline);
            DisplayName = string.Empty;
            _stateMachine = stateMachine;
            _stateMachine.Subscribe(this, PMOnlineControl.PMIdentifyingAll);
        }

        #region Implementation of IWindowViewModel

        public IWindowRemote Remote { get { return _remote; } }
        public DockManagerSettings DefaultDisplaySettings
        {
            // A new settings object is built on each read and opens the window floating.
            get { return new DockManagerSettings(true, Infragistics.Windows.DockManager.PaneLocation.Floating, true, true, false, false, false, false); }
        }

        public DocumentOrderOptions DockOrder { get { return DocumentOrderOptions.NoOrder; } }
        public IVenueElementKey AssociatedElementKey { get { return null; } }

        public bool ReplacesViewsOfSameOrder { get { return false; } }

        #endregion
        #endregion

        #region IHaveCustomVisibilityConditions

        /// <summary>
        /// The window's visibility carries no extra condition of its own.
        /// </summary>
        public bool CustomVisibilityCondition { get { return true; } }

        #endregion

        /// <summary>
        /// Messages that arrive while the machine is still identifying are ignored. The report
        /// cleared is the static CircuitTestReport, so every reader of that property sees it
        /// emptied.
        /// </summary>
        public void Handle(IModeChangedMessage message)
        {
            //Remove the dock and clear reports
            if (!_stateMachine.IsInMode(PMOnlineControl.PMIdentifyingAll))
            {
                var report = TestReportViewModel.CircuitTestReport;
                report.Clear();
                TryClose();
            }
        }
    }
}

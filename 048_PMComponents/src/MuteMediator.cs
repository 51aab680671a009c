using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Caliburn.Micro;

using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.PMComponents;

using TELTANEX.VALRIBEX.Storage;

using PMAccessControl;

using PMComponents.Interfaces;
using PMComponents.ViewModels;

using Utilities;

namespace PMComponents
{
    /// <summary>
    /// When Mute Protection is indicated, solo modes are determined by
    /// selecting a grouping property, which makes all other bandpasses muted
    /// and all bandpasses in the grouping property unmuted. When the GP is
    /// unselected or muting protection is turned off, the muting for all
    /// bandpasses is restored to its prior state.
    /// </summary>
    public class MuteMediator : IDisposable, INotifyPropertyChanged, IMuteMediator, IHaveDefaultState, IDependency, IHandleModeChanged<IModeChangedMessage>
    {
        #region Singleton instance and initialization
        private static readonly object padlock = new object();

        private static MuteMediator _instance;
        private readonly IStateMachine _stateMachine;
        private GroupingToolboxViewModel _groupingToolBoxVM;        
        private bool _isMuteProtectionEnabled;
        private bool _isSoloSelection;

        public event EventHandler SoloMultipleOrMuteProtectionChanged;
        public event EventHandler MutingChanged;
        public event EventHandler SignalGeneratorStatusChanged;

        public MuteMediator(IEventAggregator events, IStateMachine stateMachine)
        {
            events.Subscribe(this);
            _stateMachine = stateMachine;
            _stateMachine.Subscribe(this, PMPreShowWorkflow.PreShowStarted);
            _stateMachine.Subscribe(this, PMPreShowWorkflow.PreShowStarted);
            _stateMachine.Subscribe(this, PMPreShowWorkflow.PreShowStopped);
            // The newest instance always replaces the static one, so Instance returns whichever
            // mediator was built last, even if the service locator holds another.
            _instance = this;
        }

        public static MuteMediator Instance
        {
            get
            {
                // A fast path outside the lock once an instance exists; the lock only guards the
                // first lookup through the service locator.
                if (_instance != null)
                {
                    return _instance;
                }

                lock (padlock)
                {
                    if (_instance == null)
                    {
                        // Stays null if the registered IMuteMediator is not a MuteMediator, and
                        // the next call then looks it up again.
                        _instance = ServiceLocator.Instance.GetService<IMuteMediator>() as MuteMediator;
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Subscribe to events that should not be called at construction of mediator
        /// </summary>
        public void Initialize()
        {
            // Initialize is meant to run once; each extra call adds the handler again and repeats
            // the subscriptions.
            Instance.SoloMultipleOrMuteProtectionChanged += Instance_SoloMultipleOrMuteProtectionChanged;
            _stateMachine.Subscribe(this, PMRootWorkflow.Initialized);
            _stateMachine.Subscribe(this, PMMuteProtection.MuteProtectionOn);
            _stateMachine.Subscribe(this, PMSoloMode.SoloModeOn);
        }

        public void Dispose()
        {
            // Unhooks from Instance, which may be a different object than this one if another
            // mediator was built later.
            Instance.SoloMultipleOrMuteProtectionChanged -= Instance_SoloMultipleOrMuteProtectionChanged;
        }

        /// <summary>
        /// This flag is used to determine the visibility of the toolbox & the
        /// grouping toolbox buttons in the toolbox. The visibility of these
        /// controls depends solely on the mode.
        /// TELTANEX-662 - Clicking on Solo/Mute shows only a blank zone panel
        /// </summary>
        public bool ModebasedVisibility
        {
            get
            {
                return _stateMachine.IsInMode(PMOnlineControl.OnlineControlEnabled);
            }
        }

        public GroupingToolboxViewModel GroupingToolboxVM
        {
            get
            {
                // Looked up lazily and cached; if the service is not a GroupingToolboxViewModel it
                // stays null and is looked up again on the next read.
                return _groupingToolBoxVM ?? (_groupingToolBoxVM = ServiceLocator.Instance.GetService<IGroupingToolboxViewModel>() as GroupingToolboxViewModel);
            }
            set
            {
                // The setter never stores anything; it only asserts that the value is the instance
                // already in use.
                TelnetLog.Assert(value == GroupingToolboxVM);
            }
        }

        /// <summary>
        /// This flag is used to determine whether the Mode is used for
        /// muting bandpasses
        /// </summary>
        public bool IsUsedForMuting
        {
            get
            {
                return _stateMachine.IsInMode(PMModeFunctions.SoloMute)
                    || _stateMachine.IsInMode(PMRunShow.RunShowStopped);
            }
        }

        /// <summary>
        /// This flag is used to determine whether a bandpass is associated
        /// to a generator
        /// </summary>
        public bool IsInSignalGeneratorMode
        {
            get
            {
                return _stateMachine.IsInMode(PMModeFunctions.SignalGenerator);
            }
        }

        /// <summary>
        /// Use IsMuteProtectionEnabled property true and false for on and off respectively.
        /// </summary>
        public bool IsMuteProtectionEnabled
        {
            get
            {
                return _isMuteProtectionEnabled;
            }
            set
            {
                // An unchanged value raises no event, so AreToggleButtonsEnabled is only
                // re-notified on a real change.
                if (_isMuteProtectionEnabled == value)
                {
                    return;
                }
                _isMuteProtectionEnabled = value;
                if (SoloMultipleOrMuteProtectionChanged != null)
                {
                    // SoloMultipleOrMuteProtectionChanged fires before PropertyChanged, so
                    // AreToggleButtonsEnabled is notified ahead of IsMuteProtectionEnabled.
                    SoloMultipleOrMuteProtectionChanged(this, new EventArgs());
                }
                OnPropertyChanged("IsMuteProtectionEnabled");
            }
        }

        /// <summary>
        /// This flag is used to determine whether the Mute and Solo toggle buttons 
        /// in the bandpass toolbox and IRM toolbox is to be enabled/disabled.
        /// </summary>
        public bool AreToggleButtonsEnabled
        {
            get
            {
                // The toggle buttons are enabled only when neither protection nor solo is on; both
                // setters raise the event that refreshes this.
                return (!IsMuteProtectionEnabled) && (!IsSoloSelection);
            }
        }

        /// <summary>
        /// Use IsSoloSelection property. True - Activated Solo GP, False - Deactivated Solo GP
        /// </summary>
        public bool IsSoloSelection
        {
            get
            {
                return _isSoloSelection;
            }
            set
            {
                if (_isSoloSelection == value)
                {
                    return;
                }
                _isSoloSelection = value;
                if (SoloMultipleOrMuteProtectionChanged != null)
                {
                    SoloMultipleOrMuteProtectionChanged(this, new EventArgs());
                }
                OnPropertyChanged("IsSoloSelection");
            }
        }
        /// <summary>
        /// TELTANEX 826 - Cases where selecting Solo will cause Bandpasses to be Muted
        /// Implemented warning dialog box to caution that selecting Solo G.P from the respective sub-menu will automatically mute all bandpasses.
        /// </summary>
        public bool CanMovetoSoloSelection()
        {
            var allBandpasses = ServiceLocator.Instance.GetService<IPMVenueViewModel>() as IHaveAllBandpasses;
            // With no venue view model there is nothing to warn about, and when every associated
            // band is already muted the solo step changes nothing, so the dialog is skipped.
            if(allBandpasses == null || allBandpasses.GetAllAssociatedBandpasses().All(bp => bp.IsMuted))
            {
                return true;
            }
            HLogger.Information($"Solo Mute Mode dialog displayed");
            // The buttons are YesNo, yet only an OK result counts as consent, so every other
            // answer, including closing the dialog, cancels the move to solo.
            var result = WPFMessageBox.Show("Solo Mute Mode", "Selecting Solo WILL MUTE ALL BANDPASSES! \nDo You Wish to Continue?", WPFMessageBoxButtons.YesNo, WPFMessageBoxImage.Warning);
            if (result == WPFMessageBoxResult.OK)
            {
                HLogger.Information("User selected 'Yes' - Solo mode activated, all bandpasses will be muted");
            }
            else
            {
                HLogger.Information("User selected 'No' - Solo mode activation canceled");
            }
            return (result == WPFMessageBoxResult.OK);
        }

        private void Instance_SoloMultipleOrMuteProtectionChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("AreToggleButtonsEnabled");
        }

        public void Handle(IModeChangedMessage msg)
        {
            var leaving = msg as IModeLeavingMessage;
            if (leaving != null)
            {
                if (leaving.CallingMode.Equals(PMMuteProtection.MuteProtectionOn))
                {
                    IsMuteProtectionEnabled = false;
                }

                // Solo is cleared whenever solo mode is left, so IsSoloSelection follows the mode.
                if (leaving.CallingMode.Equals(PMSoloMode.SoloModeOn))
                {
                    IsSoloSelection = false;
                    // Leaving solo re-reads the current protection mode, so protection that is
                    // still on remains enabled after solo ends.
                    IsMuteProtectionEnabled = _stateMachine.IsInMode(PMMuteProtection.MuteProtectionOn);
                }
            }

            var entering = msg as IModeEnteringMessage;
            if (entering != null)
            {
                if (entering.CallingMode.Equals(PMMuteProtection.MuteProtectionOn))
                {
                    IsMuteProtectionEnabled = true;
                }

                if (entering.CallingMode.Equals(PMSoloMode.SoloModeOn))
                {
                    IsSoloSelection = true;
                }
            }
            // Raised for every mode message, entering, leaving or neither, because
            // ModebasedVisibility is read straight from the state machine and has no setter to
            // notify.
            OnPropertyChanged("ModebasedVisibility");
        }

        public void MuteContainer(CircuitableGriddedNodeCollection model)
        {
            MuteCircuitBandpasses(true, model.GetCircuits());
        }

        public void UnMuteContainer(CircuitableGriddedNodeCollection model)
        {
            MuteCircuitBandpasses(false, model.GetCircuits());
        }

        private void MuteCircuitBandpasses(bool doMute, IEnumerable<ICircuit> circuits)
        {
            // Suspending SignalChanged makes the per-band SetMuteValue calls within this block
            // skip MutingChange, so listeners get one MutingChanged after the loop rather than one
            // per band.
            using (new SuspendAction(SuspendAction.SuspendActionType.SignalChanged))
            {
                foreach (var circuit in circuits)
                {
                    foreach (var bandpass in circuit.Bandpasses)
                    {
                        // Bands that are not associated are skipped entirely and keep their mute
                        // state.
                        if (bandpass.IsAssociated)
                        {
                            // Mute set to actual bandpass
                            bandpass.AssociatedBandpass.SetMuteValue(doMute);
                            // Mute set to virtual bandpass
                            bandpass.SetMuteValue(doMute);
                        }
                    }
                }
            }

            // Called after the using block so the suspension has ended and MutingChanged can fire,
            // unless an outer SuspendAction of the same type is still open.
            MutingChange();
        }

        /// <summary>
        /// Solo mute that selects all bandpasses to be muted
        /// </summary>
        public void MuteAllBandpasses()
        {
            var allBandpasses = ServiceLocator.Instance.GetService<IPMVenueViewModel>() as IHaveAllBandpasses;
            // With no venue view model nothing is muted, but MutingChange is still called.
            if (allBandpasses != null)
            {
                // The bands are copied into a list before the suspension begins, and then every
                // band is muted, associated or not.
                var list = allBandpasses.GetAllBandpasses().ToList();
                using (new SuspendAction(SuspendAction.SuspendActionType.SignalChanged))
                {
                    list.ForEach(bp => bp.SetMuteValue(true));
                }
            }

            MutingChange();
        }

        public delegate void AllSVsInSameStateEventHandler(object sender, bool muted);

        private event AllSVsInSameStateEventHandler _allSVsInSameState;

        public event AllSVsInSameStateEventHandler AllSVsInSameState
        {
            add
            {
                // Adding a handler that is already in the invocation list does nothing, so each
                // handler is called at most once per raise.
                if (_allSVsInSameState == null
                    || !_allSVsInSameState.GetInvocationList().Contains(value))
                {
                    _allSVsInSameState += value;
                }
            }
            remove
            {
                // Removing a handler that was never added does nothing.
                if (_allSVsInSameState != null
                    && _allSVsInSameState.GetInvocationList().Contains(value))
                {
                    _allSVsInSameState -= value;
                }
            }
        }

        public void MutingChange()
        {
            // No event while a SignalChanged suspension is active; callers that batch mute changes
            // call this again once the suspension ends.
            if (MutingChanged != null
                && !SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.SignalChanged))
            {
                MutingChanged(this, new EventArgs());
            }
        }

        public void NotifyOfSignalGenerationChange()
        {
            // This one is gated on the IRM suspension type, not SignalChanged, so a mute batch
            // does not hold it back.
            if (!SuspendAction.ActionIsSuspended(SuspendAction.SuspendActionType.IRM))
            {
                SignalGeneratorStatusChanged?.Invoke(this, new EventArgs());
            }
        }


        /// <summary>
        /// This is used to update the states of the GP and SG buttons of selected bandpasses
        /// </summary>
        public void BandpassSelectionChanged()
        {
            GroupingToolboxVM.BandpassSelectionChanged();
        }
        #endregion

        #region Revert to Default
        /// <summary>
        /// Revert to default behavior
        /// </summary>
        public void RevertToDefault()
        {
            // Per TELTANEX-260 Solo Mode shoud be reset at every Analysis new/open if solo mode state was on at that particular analysis close time for drive jobs.
            IsSoloSelection = false;
        }
        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        public void SetSignalGenerationForBandpass(object bandpassObj, bool status)
        {
            var bandpass = bandpassObj as IBandpass;
            if (bandpass != null)
            {
                var selectedBandpasses = ServiceLocator.Instance.GetService<ISignalGeneratorViewModel>();
                // A null signal generator view model is ignored, and a non-IBandpass argument does
                // nothing.
                selectedBandpasses?.SetSignalGenerationForBandpass(bandpass, status);
            }
        }

    }
}

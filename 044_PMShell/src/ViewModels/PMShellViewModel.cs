using System.Collections.Generic;
using System.Windows.Input;
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using Infragistics.Windows.Ribbon;

namespace PMShell.ViewModels
{
    /// <summary>
    /// The main window: the ribbon above, the venue as the active item. It follows the system
    /// requests (wait/arrow cursor, lock-out, closing the tabs other than the venue), refreshes its
    /// guards when modes, the selection, the user or the theme change, and keeps the device counts
    /// reported to it. Its items are those the venue file IO reads into and saves.
    /// </summary>
    public class PMShellViewModel : Conductor<IScreen>.Collection.OneActive, IPMShell
    {
        private readonly IStateMachine _stateMachine;
        private readonly IRibbonComposer _composer;
        private readonly IPMVenueViewModel _venue;
        private readonly Dictionary<DeviceState, int> _deviceCounts = new Dictionary<DeviceState, int>();
        private bool _isInputEnabled = true;

        public PMShellViewModel(IEventAggregator events, IStateMachine stateMachine, IRibbonComposer composer,
            IPMVenueViewModel venue, IVenueFileIO fileIO)
        {
            GuardClause.Confirm("PMShellViewModel", events, stateMachine, composer, venue, fileIO);
            _stateMachine = stateMachine;
            _composer = composer;
            _venue = venue;
            ((PMVenueFileIO)fileIO).Items = Items;
            DisplayName = TeltaNexStrings.APP_NAME;
            events.Subscribe(this);
        }

        public XamRibbon Ribbon
        {
            get { return _composer.Ribbon; }
        }

        // Group EQ is offered while online control is open (PMOnlineControl hangs under the
        // pre-show workflow's AllowOnlineControl; placeholder rule from the mode tree).
        public bool CanShowGroupEQ
        {
            get { return _stateMachine.IsInMode(PMOnlineControl.Default); }
        }

        /// <summary>
        /// False after a lock-out request: the window takes no input until the application is
        /// started again.
        /// </summary>
        public bool IsInputEnabled
        {
            get { return _isInputEnabled; }
            private set
            {
                _isInputEnabled = value;
                NotifyOfPropertyChange(() => IsInputEnabled);
            }
        }

        public int DeviceCount(DeviceState state)
        {
            int count;
            return _deviceCounts.TryGetValue(state, out count) ? count : 0;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            ActivateItem(_venue);
        }

        public void DeviceCountChanged(DeviceState state, int count)
        {
            _deviceCounts[state] = count;
            NotifyOfPropertyChange("DeviceCount");
        }

        public void Handle(SystemEvents message)
        {
            switch (message.Action)
            {
                case SystemAction.ChangeToWaitCursor:
                    Mouse.OverrideCursor = Cursors.Wait;
                    break;
                case SystemAction.ChangeToArrowCursor:
                    Mouse.OverrideCursor = null;
                    break;
                case SystemAction.Lockout:
                    IsInputEnabled = false;
                    break;
                case SystemAction.TabsClose:
                    if (ActiveItem != null && !ReferenceEquals(ActiveItem, _venue))
                        ActivateItem(_venue);
                    break;
            }
        }

        public void Handle(SelectionEvent message)
        {
            NotifyOfPropertyChange(() => CanShowGroupEQ);
        }

        public void Handle(WorkspaceDeactivatedMessage message)
        {
            NotifyOfPropertyChange(() => CanShowGroupEQ);
        }

        public void Handle(WorkspaceChangedMessage message)
        {
            NotifyOfPropertyChange(() => CanShowGroupEQ);
        }

        // Every guard bound in the ribbon is asked again.
        public void Handle(UpdateRibbonMessage message)
        {
            Refresh();
        }

        public void Handle(ISessionChangedMessage message)
        {
            Refresh();
        }

        public void Handle(PMThemeChangeEvent message)
        {
            Refresh();
        }

        public void Handle(ISubModeChangedMessage message)
        {
            NotifyOfPropertyChange(() => CanShowGroupEQ);
        }

        public void Handle(IModeEnteringMessage message)
        {
        }

        public void Handle(IModeChangedMessage message)
        {
        }

        public void Handle(IModeEnteredMessage message)
        {
            NotifyOfPropertyChange(() => CanShowGroupEQ);
        }

        /// <summary>
        /// Shows the mute-protection button of a ribbon tab as on or off (found once by its name
        /// "MuteProtection", then kept by the caller).
        /// </summary>
        public static void SetMuteProtectionButtonImage(IRibbonComposer composer, RibbonTabs tab, ref ButtonTool button, bool on)
        {
            SetToggleButton(composer, tab, "MuteProtection", "Mute Protection", ref button, on);
        }

        /// <summary>
        /// Shows the solo button of a ribbon tab as on or off (found once by its name "Solo").
        /// </summary>
        public static void SetSoloButtonImage(IRibbonComposer composer, RibbonTabs tab, ref ButtonTool button, bool on)
        {
            SetToggleButton(composer, tab, "Solo", "Solo", ref button, on);
        }

        // The on/off images are missing, so the caption tells the state.
        private static void SetToggleButton(IRibbonComposer composer, RibbonTabs tab, string name, string caption, ref ButtonTool button, bool on)
        {
            if (button == null)
                button = composer.FindControl(tab, RibbonGroups.TALDEZAAudio, name) as ButtonTool;
            if (button != null)
                button.Caption = caption + (on ? " On" : " Off");
        }
    }
}

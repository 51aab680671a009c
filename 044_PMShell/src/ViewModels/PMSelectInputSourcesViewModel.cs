using System;
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;

namespace PMShell.ViewModels
{
    /// <summary>
    /// The select-input-sources part of the ribbon: it may be left while the application is in
    /// online control's select-input-sources mode (the mode tree hangs PMSelectInputSources under
    /// it), and leaving goes back to online control. Its guard is asked again whenever that mode
    /// is entered or left, the user changes or the theme changes.
    /// </summary>
    public class PMSelectInputSourcesViewModel : PropertyChangedBase, IPMSelectInputSourcesViewModel
    {
        private readonly IStateMachine _stateMachine;
        private readonly IEventAggregator _events;

        public PMSelectInputSourcesViewModel(IStateMachine stateMachine, IEventAggregator events)
        {
            GuardClause.Confirm("PMSelectInputSourcesViewModel", stateMachine, events);
            _stateMachine = stateMachine;
            _events = events;
            _events.Subscribe(this);
            _stateMachine.Subscribe(this, PMOnlineControl.SelectInputSources);
        }

        public bool CanExitSelectInputSources
        {
            get { return _stateMachine.IsInMode(PMOnlineControl.SelectInputSources); }
        }

        public void ExitSelectInputSources()
        {
            _stateMachine.ChangeMode(PMOnlineControl.Default);
        }

        public void Handle(IModeEnteredMessage message)
        {
            NotifyOfPropertyChange(() => CanExitSelectInputSources);
        }

        public void Handle(IModeEnteringMessage message)
        {
            NotifyOfPropertyChange(() => CanExitSelectInputSources);
        }

        public void Handle(ISessionChangedMessage message)
        {
            NotifyOfPropertyChange(() => CanExitSelectInputSources);
        }

        public void Handle(PMThemeChangeEvent message)
        {
            NotifyOfPropertyChange(() => CanExitSelectInputSources);
        }

        public void Stop()
        {
            Dispose();
        }

        public void Dispose()
        {
            _events.Unsubscribe(this);
            _stateMachine.Unsubscribe(this, PMOnlineControl.SelectInputSources);
        }
    }
}

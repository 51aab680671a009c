using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Foundation.Interfaces;
using PMShell;

namespace ModeManager
{
    /// <summary>
    /// The panels shown in each work mode, in the order they were associated; a mode may be given
    /// the same panel more than once. Entering a mode shows its panels through the window
    /// governor; leaving it hides those the modes entered do not show again.
    /// </summary>
    public class ModeToScreenAssociationCollection : IModeToScreenAssociationCollection,
        IHandleModeChanged<IModeEnteredMessage>, IHandleModeChanged<IModeLeftMessage>
    {
        private readonly Dictionary<Enum, List<IViewAware>> _screens = new Dictionary<Enum, List<IViewAware>>();
        private readonly IStateMachine _stateMachine;
        private readonly IWindowGovernor _windowGovernor;

        public ModeToScreenAssociationCollection(IStateMachine stateMachine, IWindowGovernor windowGovernor)
        {
            _stateMachine = stateMachine;
            _windowGovernor = windowGovernor;
        }

        public void AddAssociation(Enum[] modes, IViewAware screen)
        {
            AddAssociation(modes, new[] { screen });
        }

        public void AddAssociation(Enum[] modes, IViewAware[] screens)
        {
            foreach (Enum mode in modes)
            {
                List<IViewAware> list;
                if (!_screens.TryGetValue(mode, out list))
                    _screens[mode] = list = new List<IViewAware>();
                list.AddRange(screens);
                _stateMachine.Subscribe(this, mode);
            }
        }

        public IEnumerable<IViewAware> GetScreens(Enum mode)
        {
            List<IViewAware> list;
            return _screens.TryGetValue(mode, out list) ? list.Where(s => s != null).Distinct() : Enumerable.Empty<IViewAware>();
        }

        public void Handle(IModeEnteredMessage message)
        {
            foreach (IViewAware screen in GetScreens((Enum)message.CallingMode))
                _windowGovernor.Show(screen);
        }

        public void Handle(IModeLeftMessage message)
        {
            IEnumerable<IViewAware> stay = message.ModesEntered.SelectMany(m => GetScreens((Enum)m));
            foreach (IViewAware screen in GetScreens((Enum)message.CallingMode).Except(stay))
                _windowGovernor.Hide(screen);
        }

        // The associations stay for the next file; the state machine's revert hides the panels
        // of the modes it leaves.
        public void RevertToDefault()
        {
        }
    }
}

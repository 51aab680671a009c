using System;
using System.Collections.Generic;
using Caliburn.Micro;
using PMShell;

namespace ModeManager
{
    /// <summary>
    /// The panels shown in each work mode, in the order they were associated; a mode may be given
    /// the same panel more than once.
    /// </summary>
    public class ModeToScreenAssociationCollection : IModeToScreenAssociationCollection
    {
        private readonly Dictionary<Enum, List<IViewAware>> _screens = new Dictionary<Enum, List<IViewAware>>();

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
            }
        }

        public void RevertToDefault()
        {
            _screens.Clear();
        }
    }
}

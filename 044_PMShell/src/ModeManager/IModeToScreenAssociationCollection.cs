using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// The panels shown in each work mode; kept when the file is closed.
    /// </summary>
    public interface IModeToScreenAssociationCollection : IHaveDefaultState
    {
        void AddAssociation(Enum[] modes, IViewAware screen);

        void AddAssociation(Enum[] modes, IViewAware[] screens);

        /// <summary>The panels shown in the mode, each once.</summary>
        IEnumerable<IViewAware> GetScreens(Enum mode);
    }
}

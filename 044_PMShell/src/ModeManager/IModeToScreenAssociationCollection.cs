using System;
using Caliburn.Micro;
using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// The panels shown in each work mode; emptied when the file is closed.
    /// </summary>
    public interface IModeToScreenAssociationCollection : IHaveDefaultState
    {
        void AddAssociation(Enum[] modes, IViewAware screen);

        void AddAssociation(Enum[] modes, IViewAware[] screens);
    }
}

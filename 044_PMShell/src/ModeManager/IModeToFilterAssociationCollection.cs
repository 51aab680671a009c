using System;
using Foundation;

namespace PMShell
{
    /// <summary>
    /// The explorer filter applied in each work mode.
    /// </summary>
    public interface IModeToFilterAssociationCollection
    {
        void AddAssociation(Enum[] modes, ExplorerFilter filter, bool filterOn);
    }
}

using System.Collections.Generic;
using Caliburn.Micro;

namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>Builds the views shown for a wireless screen mode.</summary>
    public interface IAKGViewCreaterFacade
    {
        IList<IViewAware> CreateViews(ScreenMode mode);
    }
}

using System;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Makes the window remote of a view model.
    /// </summary>
    public interface ICommonRemoteFactory
    {
        IWindowRemote CreateRemote(Func<IWindowViewModel> viewModelFactory, WaysToDisappear preferredWayToClose = WaysToDisappear.Close);
    }
}

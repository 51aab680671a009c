using System;
using Foundation;
using Foundation.Interfaces;

namespace Utilities
{
    /// <summary>
    /// The remote of a window's view model: made by the shell's remote factory with the factory of
    /// the view model it shows and the way that window prefers to go away (close, hide, ...).
    /// </summary>
    public class CommonRemote : IWindowRemote
    {
        private readonly Func<IWindowViewModel> _viewModelFactory;
        private readonly WaysToDisappear _preferredWayToClose;

        public CommonRemote(Func<IWindowViewModel> viewModelFactory, WaysToDisappear preferredWayToClose)
        {
            _viewModelFactory = viewModelFactory;
            _preferredWayToClose = preferredWayToClose;
        }
    }
}

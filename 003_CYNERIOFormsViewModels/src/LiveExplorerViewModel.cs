/*
 * Sets up the same explorer base in live mode, following the home explorer's pattern: dependencies
 * go straight to the base, then the screen mode is chosen.
 */
using System.Windows;
using VELROVEL.Forms.Helpers;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.VELROVEL;

namespace CYNERIO.Forms.ViewModels
{
    public class LiveExplorerViewModel : VELROVEL4Explorer, ILiveExplorerViewModel
    {
        #region Constructors
        public LiveExplorerViewModel(ICommonRemoteFactory commonRemoteFactory, IEventAggregator events, IAKGDeviceModel deviceModel, IAKG4ScreenFactory velrovelScreenFactory)
            : base(commonRemoteFactory, events, deviceModel, velrovelScreenFactory)
        {
            // Live is the only value that separates this class from the home explorer.
            _velrovelScreenMode = ScreenMode.Live;
        }
        #endregion

        #region Methods
        public void Activate()
        {
            // Calls the inherited activation step.
            OnActivate();
        }
        #endregion
    }
}

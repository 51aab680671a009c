/*
 * Sets up the shared explorer base in home mode. The constructor passes its four dependencies
 * unchanged to the base, then sets the inherited screen mode. Activate lets outside callers run
 * the inherited activation step.
 */
using System.Windows;
using CYNERIO.Database;
using VELROVEL.Forms.Helpers;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.VELROVEL;
using Microsoft.Win32;

namespace CYNERIO.Forms.ViewModels
{
    public class HomeExplorerViewModel : VELROVEL4Explorer, IHomeExplorerViewModel
    {
        #region Constructors
        public HomeExplorerViewModel(ICommonRemoteFactory commonRemoteFactory, IEventAggregator events, IAKGDeviceModel deviceModel, IAKG4ScreenFactory velrovelScreenFactory)
            : base(commonRemoteFactory, events, deviceModel, velrovelScreenFactory)
        {
            // Assigned after the base constructor has run, so Home replaces any mode value set
            // there.
            _velrovelScreenMode = ScreenMode.Home;
        }
        #endregion

        #region Methods
        public void Activate()
        {
            // Runs the inherited OnActivate on request.
            OnActivate();
        }
        #endregion
    }
}

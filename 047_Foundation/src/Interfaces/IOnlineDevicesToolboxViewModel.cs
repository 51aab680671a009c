/*
 * Contract for the online devices toolbox window: it reacts to mode entering and left messages,
 * tracks a selected tree item, and toggles locating.
 */
using Caliburn.Micro;

namespace Foundation.Interfaces
{
    public interface IOnlineDevicesToolboxViewModel : IWindowViewModel, Caliburn.Micro.IViewAware, IHandleModeChanged<IModeEnteringMessage>, IHandleModeChanged<IModeLeftMessage>
    {
        void ClearTreeSelection();

        ITreeViewItem SelectedTreeItem { get; set; }

        /// <summary>
        /// Guard for LocateOrStopLocate, following the Caliburn.Micro Can-prefix convention.
        /// </summary>
        bool CanLocate { get; }

        void LocateOrStopLocate();
    }
}

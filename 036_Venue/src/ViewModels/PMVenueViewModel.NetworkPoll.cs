using Foundation;

namespace Venue.ViewModels
{
    public partial class PMVenueViewModel
    {
        /// <summary>
        /// Queued once pre-show is entered on a standard connection: the venue jumps straight to
        /// device mode (PMVenueViewModel.ModeChanges.cs, Handle(IModeEnteredMessage)).
        /// </summary>
        private void StartNetworkPoll()
        {
            _stateMachine.ChangeMode(PMDeviceMode.Device);
        }
    }
}

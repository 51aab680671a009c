using System;

namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>Helpers shared by the wireless visitors and storage queries.</summary>
    public static class CommonFunctions
    {
        /// <summary>Raised with the slot and hub whose venue icon is to be taken away; the venue view listens.</summary>
        public static event Action<byte, IAKGHubNode> VenueIconRemoved;

        /// <summary>Takes the venue icon of the device in a hub slot away.</summary>
        public static void RemoveVenueIcon(byte slot, IAKGHubNode node)
        {
            Action<byte, IAKGHubNode> handler = VenueIconRemoved;
            if (handler != null) handler(slot, node);
        }
    }
}

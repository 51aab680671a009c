namespace Foundation.Events
{
    /// <summary>
    /// Published when one of the venue display options changes; OptionChanged names the option
    /// and the matching IsShowing… property carries its new value.
    /// </summary>
    public class VenueDisplayOptionsMessage
    {
        public enum DISPLAY_OPTION_CHANGED
        {
            CONTAINER_IDS,
            CONTAINER_NAMES,
            CONTAINER_NAMES_VISIBLE = CONTAINER_NAMES,
            ContainerName = CONTAINER_NAMES,
            DEVICE_NAMES,
            NAMES_VISIBLE = DEVICE_NAMES,
            DisplayDeviceName = DEVICE_NAMES,
            HIQNET,
            IPADDRESS
        }

        public DISPLAY_OPTION_CHANGED OptionChanged { get; set; }

        public bool IsShowingContainerIDs { get; set; }

        public bool IsShowingContainerNames { get; set; }

        public bool IsShowingDeviceNames { get; set; }

        public bool IsShowingHiQnetAddresses { get; set; }

        public bool IsShowingIPAddresses { get; set; }
    }
}

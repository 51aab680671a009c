namespace Venue
{
    /// <summary>
    /// Whether device tiles light their matched and unmatched LEDs; one setting shared by every
    /// device's PMDeviceStateMediator.
    /// </summary>
    public class DeviceLEDState
    {
        public static DeviceLEDState Instance { get; } = new DeviceLEDState();

        public bool IsShowingMatchedLEDs { get; set; }

        public bool IsShowingUnmatchedLEDs { get; set; }
    }
}

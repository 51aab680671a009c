namespace TELTANEX.VALRIBEX.Messaging.Protocol
{
    /// <summary>
    /// Subscriber types passed with a subscribe-all (IQMessaging.SendSvSubscribeAll /
    /// SendSvUnSubscribeAll).
    /// </summary>
    public static class SubscribeFlags
    {
        /// <summary>
        /// Meter (sensor) subscriptions of a module: the subscriber type the UberRack parts pass for
        /// their sensor subscriptions (UberRackObject: UberRackVirtualDevice._Index, 1).
        /// </summary>
        public const byte METTING = 0x01;
    }
}

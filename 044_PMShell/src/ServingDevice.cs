namespace PMShell
{
    /// <summary>
    /// A device served to the network by the application (a new one per request; nothing in the
    /// tree asks for one yet).
    /// </summary>
    public class ServingDevice : IServingDevice
    {
    }
}

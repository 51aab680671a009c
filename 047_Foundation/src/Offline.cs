namespace Foundation
{
    /// <summary>The state-machine mode of working offline (without the devices).</summary>
    public enum Offline
    {
        Disabled
    }
}

namespace Foundation
{
    /// <summary>The state-machine mode of being online with the devices.</summary>
    public enum Online
    {
        Go,
        Connected
    }
}

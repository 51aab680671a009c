namespace Foundation
{
    /// <summary>
    /// How the subwoofers of a distributed subwoofer array are laid out and steered.
    /// </summary>
    public enum DistributedSubwooferOrientation
    {
        DONT_CARE,
        Row,
        Column,
        Stack,
        StackedOnEnd,
        SideToSide,
        Ping_Pong,
        Classic,
        Render
    }
}

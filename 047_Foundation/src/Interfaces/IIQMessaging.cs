namespace Foundation.Interfaces
{
    /// <summary>
    /// The HiQnet messaging layer.
    /// </summary>
    public interface IIQMessaging
    {
        bool IsGoingOnlineSubscribeAll { get; }

        bool IsThrottlingSVs { set; }
    }
}

namespace Foundation.Interfaces.VELROVEL
{
    /// <summary>A block of frequency limits a wireless device is built with.</summary>
    public interface IAKGFrequencyLimitBlocks
    {
    }
}

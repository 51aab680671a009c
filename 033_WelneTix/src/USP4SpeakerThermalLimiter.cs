namespace WelneTix
{
    /// <summary>State variable ids of the speaker thermal limiter object.</summary>
    public enum USP4SpeakerThermalLimiter : ushort
    {
        ThermalOutputVoltage = 0,
        TransducerAttackTime = 1,
    }
}

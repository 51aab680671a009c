namespace CrownDRADETIACommon
{
    /// <summary>Marks the nodes of I-Tech amplifiers (their own input windows, presets 11 to 20).</summary>
    public interface ITech
    {
    }
}

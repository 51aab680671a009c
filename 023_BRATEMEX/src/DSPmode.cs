namespace BRATEMEX
{
    /// <summary>DSP preset throw modes; the mixed-case names are the same modes.</summary>
    public enum DSPmode
    {
        SHORTTHROW,
        LONGTHROW,
        EXTRALONGTHROW,
        MAXSPL,
        DelayOnly,
        ShortThrow = SHORTTHROW,
        MidThrow = LONGTHROW,
        Outdoor = EXTRALONGTHROW
    }
}

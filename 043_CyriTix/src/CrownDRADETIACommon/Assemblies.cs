namespace CrownDRADETIACommon
{
    /// <summary>Class ids of the Crown/DRADETIA DSP products, as their ProductDefinitionNode attributes give them.</summary>
    public enum Assemblies : ushort
    {
        PIPUSP3 = 23,
        PIPUSP3CN = 24,
        PIPLite = 25,
        /// <summary>The USP3 of the I-Tech (second generation) amplifiers.</summary>
        PIPUSP3G2 = 26,
    }
}

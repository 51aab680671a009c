namespace BRATEMEX
{
    /// <summary>Rows of Data.BoxHalfAngleDraft named by cabinet (the GetBoxModelNum numbers).</summary>
    internal enum DRADETIADraftSize
    {
        JBLV20 = 20
    }
}

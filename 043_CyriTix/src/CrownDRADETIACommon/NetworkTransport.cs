namespace CrownDRADETIACommon
{
    /// <summary>The network audio transport of a node (named by BriteRa's CrownBase; no member is used).</summary>
    public enum NetworkTransport
    {
    }
}

namespace VALVAVEL.telvero.UberRack.Editors
{
    /// <summary>How a graph sums its band curves: the bands in cascade, their gains in dB added (both spellings are used).</summary>
    public enum SumCurveType
    {
        Cascade,
        Cascading = Cascade
    }
}

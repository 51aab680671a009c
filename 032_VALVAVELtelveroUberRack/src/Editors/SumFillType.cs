namespace VALVAVEL.telvero.UberRack.Editors
{
    /// <summary>What a sum curve fills: nothing (a line), down to the bottom of the graph, or to the 0 dB line.</summary>
    public enum SumFillType
    {
        None,
        FillToMin,
        FillToZero
    }
}

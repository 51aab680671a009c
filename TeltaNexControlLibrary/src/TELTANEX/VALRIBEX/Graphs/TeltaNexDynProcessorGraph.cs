namespace TELTANEX.VALRIBEX.Graphs
{
    /// <summary>The graph of a dynamics processor: its channels hold the compressor curves.</summary>
    public class TeltaNexDynProcessorGraph : TeltaNexEQGraph
    {
    }
}

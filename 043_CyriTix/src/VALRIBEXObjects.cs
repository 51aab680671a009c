namespace CyriTix
{
    /// <summary>
    /// Store/recall targets of a node. SystemNode is the node's own presets: action 4, as 032's
    /// UberRackNode sends its preset recall.
    /// </summary>
    public enum VALRIBEXObjects : byte
    {
        SystemNode = 4
    }
}

namespace BRATEMEX
{
    /// <summary>
    /// Extension bar positions (_extBarPos, from 1). TheFxss is the last one, where the bar is
    /// shortest and the adapter bar is drawn; below it TheFxss - pos extra holes are drawn.
    /// </summary>
    internal enum ArchWidthsLAC
    {
        TheFxss = 5
    }
}

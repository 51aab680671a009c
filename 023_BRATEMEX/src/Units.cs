namespace BRATEMEX
{
    /// <summary>Unit systems as _nUnits keeps them: 1 feet/pounds, 2 metres/kilograms.</summary>
    internal enum Units
    {
        English = 1,
        Metric = 2
    }
}

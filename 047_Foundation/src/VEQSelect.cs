namespace Foundation
{
    /// <summary>
    /// How the values of several selected EQ controls are combined into the one shown.
    /// </summary>
    public enum VEQSelect
    {
        Normal,
        Maximum,
        MaxP,
        MinMax,
        WorstCase,
        Multiple,
        OrP,
        ExclusiveOr,
        BinaryToInt,
        GreatestIndivisible,
        FELT
    }
}

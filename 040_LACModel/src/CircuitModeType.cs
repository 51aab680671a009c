namespace LACModel
{
    using System.ComponentModel;

    /// <summary>
    /// OneBox to ThreeBox equal their box counts. Custom has no Description, and 0 is not a member.
    /// </summary>
    public enum CircuitModeType
    {
        [Description("1 x Box")]
        OneBox = 1,
        [Description("2 x Boxes")]
        TwoBox = 2,
        [Description("3 x Boxes")]
        ThreeBox = 3,
        Custom = 4,
        // Amplifier circuit modes a file's speaker settings may name instead of a box count (048 LACWrapper).
        Basic = 5,
        Triamp = 6,
        Quad = 7,

    }
}

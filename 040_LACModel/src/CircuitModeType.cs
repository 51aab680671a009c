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

    }
}

namespace CyriTix
{
    /// <summary>
    /// The preset colours, one byte a preset in the preset object's colour SV, in the order the
    /// colour picker lists them.
    /// </summary>
    public enum PresetColorEnum : ushort
    {
        BlueColorIndex,
        DarkGreyColorIndex,
        RedColorIndex,
        GreenColorIndex,
        VioletColorIndex,
        GoldColorIndex,
        AquaColorIndex,
        OrangeColorIndex
    }
}

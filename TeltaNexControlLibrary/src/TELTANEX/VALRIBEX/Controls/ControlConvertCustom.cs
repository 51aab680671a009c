namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>What a control does when its panel is converted to a custom panel; each spelling the callers use is an alias of one value.</summary>
    public enum ControlConvertCustom
    {
        None,
        NONE = None,
        NoAction = None,
        NO_ACTION = None,
        DoNotConvert = None,
        NoConvertCustom = None,
        CustomNone = None,
        Undefined = None,
        Convert,
        CONVERT = Convert,
        Default = Convert,
        CustomDefault = Convert,
        Item,
        OwnerControl,
        CustomLabels,
        Hide,
        Invisible = Hide,
        Remove,
        Drag,
        VenueOnly,
        UseAssemblyDelegate
    }
}

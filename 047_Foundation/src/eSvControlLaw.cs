namespace Foundation
{
    /// <summary>
    /// How a control position maps to a state variable's value, and whether it may be written.
    /// </summary>
    public enum eSvControlLaw
    {
        CONTROL_LAW_NONE,
        SVC_NONE = CONTROL_LAW_NONE,
        Linear,
        LinearSSP,
        SVC_SNAP2LOG,
        OctaveBandwidth,
        SLOPE,
        SCALAR,
        Quantity,
        ENUMERATION,
        Enum = ENUMERATION,
        LIST,
        SVC_CATEGORICAL,
        UNCHECKED,
        WritableWithNotification,
        NonWritableWithNotification,
        NonWritableNoNotification
    }
}

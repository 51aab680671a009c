namespace Foundation
{
    /// <summary>
    /// Each root enum has a single PMRoot member with value 0, one per option list in PMEnum,
    /// acting as the top entry for that list.
    /// </summary>
    public enum PMRootMeterKind
    {
        PMRoot
    }
    public enum PMRootMeterType
    {
        PMRoot
    }
    public enum PMRootWorkflow
    {
        PMRoot
    }
    public enum PMRootBandpassMode
    {
        PMRoot
    }
    public enum PMRootMuteProtection
    {
        PMRoot
    }
    public enum PMRootSoloMode
    {
        PMRoot
    }
    public enum PMRootModeFunctions
    {
        PMRoot
    }
    public enum PMRootMsrmtConnectionStatus
    {
        PMRoot
    }
    public enum PMRootPrefMsrmt
    {
        PMRoot
    }
    public enum PMRootShowACType
    {
        PMRoot
    }
    public enum PMRootRunShowMetersModeFunction
    {
        PMRoot
    }
    public enum PMRootShowSoloMode
    {
        PMRoot
    }
    public enum PMRootDelayType
    {
        PMRoot
    }
}

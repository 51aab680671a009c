/*
 * Declares thirteen small enums that each begin with PMRoot at 0, so default(T) for any of them is
 * PMRoot. In ten of them the only other member is Default at 1.
 */
namespace Foundation
{
    public enum PMRootMeterKind
    {
        PMRoot,
        Default
    }
    public enum PMRootMeterType
    {
        PMRoot,
        Default
    }
    /// <summary>
    /// The further names follow alphabetically after PMRoot, which puts Default at 2 here rather
    /// than 1.
    /// </summary>
    public enum PMRootWorkflow
    {
        PMRoot,
        ControlMode,
        Default,
        Initialized,
        OfflineWorkflowMode,
        OnLine,
        Open
    }
    public enum PMRootBandpassMode
    {
        PMRoot,
        Default
    }
    public enum PMRootMuteProtection
    {
        PMRoot,
        Default
    }
    public enum PMRootSoloMode
    {
        PMRoot,
        Default
    }
    /// <summary>
    /// Composing comes before Default, so Default is 2 here.
    /// </summary>
    public enum PMRootModeFunctions
    {
        PMRoot,
        Composing,
        Default,
        Edit,
        PMModeFunctionsMode
    }
    public enum PMRootMsrmtConnectionStatus
    {
        PMRoot,
        Default
    }
    public enum PMRootPrefMsrmt
    {
        PMRoot,
        Default
    }
    public enum PMRootShowACType
    {
        PMRoot,
        Default
    }
    public enum PMRootRunShowMetersModeFunction
    {
        PMRoot,
        Default
    }
    public enum PMRootShowSoloMode
    {
        PMRoot,
        Default
    }
    /// <summary>
    /// Default stays at 1, and the three added states take 2 to 4.
    /// </summary>
    public enum PMRootDelayType
    {
        PMRoot,
        Default,
        DelayCalculated,
        OfflineProject,
        Parallel
    }
}

namespace PMComponents
{
    /// <summary>
    /// An element whose selection joins a multi-selection only while multi-select is on.
    /// </summary>
    public interface ISometimesRequireMultiSelect
    {
        bool MultiSelectIsOn { get; }
    }
}

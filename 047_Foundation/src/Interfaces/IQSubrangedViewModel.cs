namespace Foundation.Interfaces
{
    /// <summary>
    /// Defines common properties and methods for sub-range and non sub-range view models for Q
    /// </summary>
    public interface IQSubrangedViewModel
    {
        /// <summary>
        /// When true, the Q view shows gain reduction rather than plain Q.
        /// </summary>
        bool IsGainReduction { get; set; }
    }
}

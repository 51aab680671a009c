/*
 * Repeating-array settings contract that extends ILinqXml; most layout values are settable, while
 * array type, derived flags and the aliasing switches are read-only.
 */
namespace Foundation.Interfaces
{
    public interface IRepeatingArrayOptions : ILinqXml
    {
        DroppedArrayType ArrayType { get; }
        int RepeatingArrayCount { get; set; }
        RATSymmetry Symmetry { get; set; }
        RepeatingArrayOrientation RepeatingArrayOrientation { get; set; }
        bool LinkHardwareConfiguration { get; set; }
        DistributedSubwooferOrientation DistributedSubwooferOrientation { get; set; }
        bool IsMixedOrientation { get; set; }
        bool IsSuspendedRAT { get; }
        bool IsRowDSW { get; }

        /// <summary>
        /// These symmetry flags have getters only, so implementers derive them rather than callers
        /// assigning them.
        /// </summary>
        bool HasInsideOutSymmetry { get; }
        bool IsSymmetryModified { get; }

        #region <Aliasing present state on/off switches touch>

        /// <summary>
        /// Implementers must match each switch name exactly as spelled here.
        /// </summary>
        bool AliaseArrayCircuiting { get; }
        bool AliaseAmplificationOptions { get; }
        bool AliaseInputSourceSelection { get; }
        bool AliseArrayCalibrationSettings { get; }
        bool AliaseGainAdjustments { get; }
        bool AliaseDelayAdjustments { get; }

        #endregion <Aliasing present state on/off switches touch>
    }
}

/*
 * Flags choosing which settings an SGF update applies (gain, delay, calibrate filter, preset),
 * each with a Description label.
 */
using System.ComponentModel;

namespace PMComponents.SystemGroupFormat.SGFUpdate
{
    public interface ISGFUpdateOptions
    {
        /// <summary>
        /// Gain and delay each have separate master and circuit flags, so either part can be chosen
        /// alone.
        /// </summary>
        [Description("Master Gain")]
        bool MasterGain { get; set; }

        [Description("Circuit Gain")]
        bool CircuitGain { get; set; }

        [Description("Master Delay")]
        bool MasterDelay { get; set; }

        [Description("Circuit Delay")]
        bool CircuitDelay { get; set; }

        [Description("Calibrate Filter")]
        bool CalibrateFilter { get; set; }

        [Description("Preset")]
        bool Preset { get; set; }
    }
}

/*
 * Holds one result set as plain settable values: a validity flag, a preset flag, a calculated RF
 * frequency as a double, and an RF power value plus a preset group index and a preset channel
 * index as unsigned integers.
 */
namespace TELTANEX.VELROVEL.Storage {
    public class MCFS_ReturnValues {
        #region Variables
        private bool m_isValid;
        private bool m_isPreset;
        private double m_RFFreqCalculated;
        private uint m_RFPower;
        private uint m_presetGroupIndex;
        private uint m_presetChannelIndex;
        #endregion // Variables

        #region Properties
        public bool IsValid {
            get { return m_isValid; }
            set { m_isValid = value; }
        }

        public bool IsPreset {
            get { return m_isPreset; }
            set { m_isPreset = value; }
        }

        public double RFFreqCalculated {
            get { return m_RFFreqCalculated; }
            set { m_RFFreqCalculated = value; }
        }

        public uint RFPower {
            get { return m_RFPower; }
            set { m_RFPower = value; }
        }

        public uint PresetGroupIndex {
            get { return m_presetGroupIndex; }
            set { m_presetGroupIndex = value; }
        }

        public uint PresetChannelIndex {
            get { return m_presetChannelIndex; }
            set { m_presetChannelIndex = value; }
        }
        #endregion // Properties

        public MCFS_ReturnValues() {
            // This only restates the bool default. Every other field stays 0 or false until a
            // caller sets it, so a new instance reports invalid until it is filled in.
            m_isValid = false;
        }
    }
}

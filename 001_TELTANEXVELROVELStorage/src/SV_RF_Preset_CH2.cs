/*
 * Holds a CH2 RF preset as a byte buffer seeded with three zero bytes. UpdateSubData decodes a
 * UWord group and then a UByte channel from it, and both getters call UpdateSubData on every
 * access, so the results always come from the current Value rather than a value parsed at
 * construction.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// type: RF Preset Info
    /// </summary>
    public class SV_RF_Preset_CH2 : SVClassRFPresetInfo
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        private UInt16 m_SubData_DSR_RF_Group;
        [Browsable(false)]
        [ReadOnly(true)]
        public UInt16 SubData_DSR_RF_Group
        {
            // Because the whole buffer is decoded on each get, reading both properties parses
            // Value twice.
            get { UpdateSubData(); return m_SubData_DSR_RF_Group; }
        }

        private byte m_SubData_DSR_RF_Channel;
        [Browsable(false)]
        [ReadOnly(true)]
        public byte SubData_DSR_RF_Channel
        {
            get { UpdateSubData(); return m_SubData_DSR_RF_Channel; }
        }

        public SV_RF_Preset_CH2(VALRIBEX.Storage.Object parent)
            : base(parent, 1, Foundation.eSvUnits.noUnit, "RF Preset CH2", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";

            byte[] tmpVal = new byte[3];
            Value = tmpVal;
        }

        private void UpdateSubData()
        {
            try
            {
                // A failed cast or read is caught below and passed to HandleException, so callers
                // of the getters never see the exception.
                byte[] SubData = (byte[])Value;
                int ByteToSwap = 0;
                Object tmpObj;

                ByteToSwap += UtilsStructure.GetObjectFromByteArr("UWord", out tmpObj, ByteToSwap, SubData);
                m_SubData_DSR_RF_Group = (UInt16)tmpObj;

                // If this second read fails, m_SubData_DSR_RF_Group has already been updated while
                // the channel field keeps its old value.
                ByteToSwap += UtilsStructure.GetObjectFromByteArr("UByte", out tmpObj, ByteToSwap, SubData);
                m_SubData_DSR_RF_Channel = (byte)tmpObj;
            }
            catch (Exception Ex)
            {
                VELROVELException.HandleException(Ex);
            }
        }
    }
}

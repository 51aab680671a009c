/*
 * Holds a CH1 RF preset as a byte buffer and splits it on demand into a UInt16 group and a byte
 * channel. Each read of either property reparses the current Value through UpdateSubData before
 * returning the matching field.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_RF_Preset_CH1 : SVClassRFPresetInfo
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        private UInt16 m_SubData_DSR_RF_Group;
        [Browsable(false)]
        [ReadOnly(true)]
        public UInt16 SubData_DSR_RF_Group
        {
            get { UpdateSubData(); return m_SubData_DSR_RF_Group; }
        }

        private byte m_SubData_DSR_RF_Channel;
        [Browsable(false)]
        [ReadOnly(true)]
        public byte SubData_DSR_RF_Channel
        {
            get { UpdateSubData(); return m_SubData_DSR_RF_Channel; }
        }

        public SV_RF_Preset_CH1(VALRIBEX.Storage.Object parent)
            : base(parent, 1, Foundation.eSvUnits.noUnit, "RF Preset CH1", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";

            // A fresh 3-byte array is all zeros; its length matches one UWord followed by one
            // UByte.
            byte[] tmpVal = new byte[3];
            Value = tmpVal;
        }

        private void UpdateSubData()
        {
            try
            {
                // If Value is not a byte array, the cast throws. The catch passes the exception to
                // HandleException, and both fields keep their previous values, which start at 0.
                byte[] SubData = (byte[])Value;
                int ByteToSwap = 0;
                Object tmpObj;

                // The returned count is added to ByteToSwap, so the UByte read starts where the
                // UWord read ended.
                ByteToSwap += UtilsStructure.GetObjectFromByteArr("UWord", out tmpObj, ByteToSwap, SubData);
                m_SubData_DSR_RF_Group = (UInt16)tmpObj;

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

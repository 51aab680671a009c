/*
 * Declares one thin subclass for each SR RF and SR Tx value, each fixing its base class's numeric
 * argument, unit and display name and attaching an Info text. Most classes add nothing else. The
 * status and control classes expose single bits of a 16-bit word as boolean properties: the getter
 * tests UnitValue, and the setter rebuilds the word from Value with one bit set or cleared. The
 * preset class stores a three-byte array in Value and unpacks it into three cached bytes on every
 * property read. No class here keeps state beyond what it inherits, apart from those three cached
 * bytes.
 */
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VELROVEL.Utils;
using Foundation;
using System;
using System.ComponentModel;
using Object = TELTANEX.VALRIBEX.Storage.Object;

#pragma warning disable 108

namespace TELTANEX.VELROVEL.Storage
{
    #region SV_SR_AF_Level
    /// <summary>
    /// Plain wrapper: apart from the base class, the constructor only sets the display name, unit,
    /// Info text and ExplorerExcludeHelper. ExplorerExcludeHelper is false here, unlike in the
    /// status display class.
    /// </summary>
    public class SV_SR_AF_Level : SVClassAFLevel
    {
        /// <summary>
        /// The same fixed literal appears in every class of this file, and no code shown reads it.
        /// </summary>
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_SR_AF_Level(Object parent)
            : base(parent, 0, eSvUnits.dBu, "SR AF Level")
        {
            ExplorerExcludeHelper = false;
            Info = "SV: Actual Audio level in dB ";
        }
    }
    #endregion

    #region SV_SR_RF_LevelA
    /// <summary>
    /// LevelA and LevelB differ only in the numeric base argument (1 and 2), the name and the Info
    /// text; both use the RF level base class.
    /// </summary>
    public class SV_SR_RF_LevelA : SVClassRFLevel
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_SR_RF_LevelA(Object parent)
            : base(parent, 1, eSvUnits.dBu, "SR RF LevelA")
        {
            ExplorerExcludeHelper = false;
            Info = "SV: RF level of antenna A (dB) ";
        }
    }
    #endregion
   
    #region SV_SR_RF_LevelB
    public class SV_SR_RF_LevelB : SVClassRFLevel
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }                

        public SV_SR_RF_LevelB(Object parent)
            : base(parent, 2, eSvUnits.dBu, "SR RF LevelB")
        {
            ExplorerExcludeHelper = false;
            Info = "SV: RF level of antenna B (dB) ";
        }
    }
    #endregion
    
    #region SV_SR_RF_AntMode
    /// <summary>
    /// The flags unit is used, but no bit accessors are defined, so the value is read and written
    /// only through the base members.
    /// </summary>
    public class SV_SR_RF_AntMode : SVClassRFAntennaMode
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_SR_RF_AntMode(Object parent)
           : base(parent, 0, eSvUnits.Flags, "SR RF AntMode")
        {
            ExplorerExcludeHelper = false;
            Info = "SV: which Antenna is used:" +
                    "0 = Antenna B" +
                    "1 = Antenna A ";
        }
    }
    #endregion
    
    #region SV_SR_RF_Control
    /// <summary>
    /// Control word with three bit properties, on bits 1, 2 and 3. Bit 0 and bits 4 to 15 have no
    /// property; the setters carry them over from Value.
    /// </summary>
    public class SV_SR_RF_Control : SVClassStatusControl
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// Same mask pattern as the other flags: the getter tests UnitValue, and the setter
        /// rebuilds the word from Value. Example: with Value 0x0008, setting this flag to true
        /// writes 0x000A.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_Force_DIV_A
        {
            get
            { return ((ushort)UnitValue & 0x0002) == 0x0002; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0002;
                else
                    joinedValue &= unchecked((ushort)(~0x0002));
                UnitValue = (ushort)joinedValue;
            }
        }
        /// <summary>
        /// Force DIV A and Force DIV B are separate bits, and nothing in this class stops both from
        /// being set at once, which gives 0x0006.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_Force_DIV_B
        {
            get
            { return ((ushort)UnitValue & 0x0004) == 0x0004; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0004;
                else
                    joinedValue &= unchecked((ushort)(~0x0004));
                UnitValue = (ushort)joinedValue;
            }
        }
        /// <summary>
        /// Bit 3 here. The status class below keeps its own Flag_Pll_Prog at bit 10 (0x0400), so
        /// the same property name maps to different bits in the two words.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_Pll_Prog
        {
            get
            { return ((ushort)UnitValue & 0x0008) == 0x0008; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0008;
                else
                    joinedValue &= unchecked((ushort)(~0x0008));
                UnitValue = (ushort)joinedValue;
            }
        }
        /// <summary>
        /// The reserved bits in the Info chart are plain text only; the constructor does not
        /// enforce them.
        /// </summary>
        public SV_SR_RF_Control(Object parent)
            : base(parent, 3, eSvUnits.Flags, "SR RF Control")
        {
            ExplorerExcludeHelper = false;
            Info = "SV: -> 16 Flags to control RF within SR" +
                    "| 15 | 14 | 13 | 12 | 11 | 10 | 9 | 8 |" +
                    "    |     |     |      |     |     |    |    |___\t" + "reserved" +
                    "    |     |     |      |     |     |    |______\t" + "reserved" +
                    "    |     |     |      |     |     |_________\t" + "reserved" +
                    "    |     |     |      |     |_____________\t" + "reserved" +
                    "    |     |     |      |_________________\t" + "reserved" +
                    "    |     |     |_____________________\t" + "reserved" +
                    "    |     |_________________________\t" + "reserved" +
                    "    |_____________________________\t" + "reserved" +
                     "  | 7 |  6 |  5 |   4  |  3  | 2 |  1 | 0 |" +
                     "    |     |     |      |     |     |    |    |___\t" + "reserved" +
                     "    |     |     |      |     |     |    |______\t" + "Force DIV A - use only antenna A" +
                     "    |     |     |      |     |     |_________\t" + "Force DIV B - use only antenna B" +
                     "    |     |     |      |     |_____________\t" + "PLL-Prog (re-program PLL)" +
                     "    |     |     |      |________________\t" + "reserved" +
                     "    |     |     |_____________________\t" + "reserved" +
                     "    |     |________________________\t" + "reserved" +
                     "    |____________________________\t" + "reserved ";
        }
    }
    #endregion
    
    #region SV_SR_RF_SquelchLevel
    /// <summary>
    /// This class does not check the dB range given in Info.
    /// </summary>
    public  class SV_SR_RF_SquelchLevel : SVClassRFValue
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// Shares the RF value base class and the numeric argument 1 with SV_SR_RF_EnviroLevel.
        /// </summary>
        public SV_SR_RF_SquelchLevel(Object parent)
            : base(parent, 1, eSvUnits.dBu, "SR RF SquelchLevel")
        {
            ExplorerExcludeHelper = false;
            Info = "SV: squelch level in dB (-110 .. -50 dB) ";
        }
    }
    #endregion
    
    #region SV_SR_RF_SQ_Entry
    /// <summary>
    /// The class has no bound check, and it does not treat the 0xFF mentioned in Info specially.
    /// </summary>
    public class SV_SR_RF_SQ_Entry : SVClassRFSquelchEntry
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
        public SV_SR_RF_SQ_Entry(Object parent)
            : base(parent, 4, eSvUnits.Flags, "SR RF SQ Entry")
        {
            ExplorerExcludeHelper = false;
            Info = "SV: Active entry of squelch table" +
                "0 .. max -> max value provided by SR (0xFF only placeholder value!!!) ";
        }
    }
    #endregion

    #region SV_SR_RF_Status
    /// <summary>
    /// Status word with seven bit properties: bits 0, 1, 3 and 4 in the low byte, and bits 8, 9 and
    /// 10 in the high byte. Bits 2, 5 and 11 to 15 have no property and pass through the setters
    /// from Value.
    /// </summary>
    public class SV_SR_RF_Status : SVClassStatusControl
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// Bit 0; the Info chart maps 1 to preset mode and 0 to frequency mode.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_RF_Mode
        {
            get
            { return ((ushort)UnitValue & 0x0001) == 0x0001; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0001;
                else
                    joinedValue &= unchecked((ushort)(~0x0001));
                UnitValue = (ushort)joinedValue;
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_SquelchMute
        {
            get
            { return ((ushort)UnitValue & 0x0002) == 0x0002; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0002;
                else
                    joinedValue &= unchecked((ushort)(~0x0002));
                UnitValue = (ushort)joinedValue;
            }
        }

        /// <summary>
        /// Bit 3 (0x0008). Bit 2 is skipped, so the masks in this class do not run in a plain
        /// sequence.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_TCSQMute
        {
            get
            { return ((ushort)UnitValue & 0x0008) == 0x0008; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0008;
                else
                    joinedValue &= unchecked((ushort)(~0x0008));
                UnitValue = (ushort)joinedValue;
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_TCSQMode
        {
            get
            { return ((ushort)UnitValue & 0x0010) == 0x0010; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0010;
                else
                    joinedValue &= unchecked((ushort)(~0x0010));
                UnitValue = (ushort)joinedValue;
            }
        }

        /// <summary>
        /// High-byte bits need the full 16-bit mask. From 0x0003, setting this flag writes 0x0103,
        /// and the getter then tests 0x0103 &amp; 0x0100, which gives true.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_Force_DIV_A
        {
            get
            { return ((ushort)UnitValue & 0x0100) == 0x0100; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0100;
                else
                    joinedValue &= unchecked((ushort)(~0x0100));
                UnitValue = (ushort)joinedValue;
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_Force_DIV_B
        {
            get
            { return ((ushort)UnitValue & 0x0200) == 0x0200; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0200;
                else
                    joinedValue &= unchecked((ushort)(~0x0200));
                UnitValue = (ushort)joinedValue;
            }
        }

        /// <summary>
        /// Bit 10 (0x0400), not bit 3 as in the control class; clearing it ANDs with 0xFBFF.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_Pll_Prog
        {
            get
            { return ((ushort)UnitValue & 0x0400) == 0x0400; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0400;
                else
                    joinedValue &= unchecked((ushort)(~0x0400));
                UnitValue = (ushort)joinedValue;
            }
        }

        public SV_SR_RF_Status(Object parent)
            : base(parent, 2, eSvUnits.Flags, "SR RF Status")
        {
            ExplorerExcludeHelper = false;
            Info = "SV: -> 16 Flags corresponding to RF Status within SR" +
                       "| 15 | 14 | 13 | 12 | 11 | 10 | 9 | 8 |" +
                       "    |     |     |      |     |     |    |    |___\t" + "Forced Div A (1=on, 0=off)" +
                       "    |     |     |      |     |     |    |______\t" + "Forced Div B (1=on, 0=off)" +
                       "    |     |     |      |     |     |_________\t" + "reserved" +
                       "    |     |     |      |     |_____________\t" + "reserved" +
                       "    |     |     |      |_________________\t" + "reserved" +
                       "    |     |     |_____________________\t" + "reserved" +
                       "    |     |_________________________\t" + "reserved" +
                       "    |_____________________________\t" + "reserved" +
                        "  | 7 |  6 |  5 |   4  |  3  | 2 |  1 | 0 |" +
                        "    |     |     |      |     |     |    |    |___\t" + "RF-Mode (1=Preset, 0=Freq)" +
                        "    |     |     |      |     |     |    |______\t" + "SquelchMute (1=muted, 0=unmuted)" +
                        "    |     |     |      |     |     |_________\t" + "reserved" +
                        "    |     |     |      |     |_____________\t" + "TCSQMute (1=muted, 0=unmuted)" +
                        "    |     |     |      |________________\t" + "TCSQMode (1=TCSQMode, 0=Level)" +
                        "    |     |     |_____________________\t" + "TxOnAirMute (1=muted, 0=unmuted)" +
                        "    |     |________________________\t" + "reserved" +
                        "    |____________________________\t" + "reserved ";
        }
    }
    #endregion
   
    #region SV_SR_RF_EnviroFreq
    /// <summary>
    /// A frequency value in kHz, with ExplorerExcludeHelper set to true. None of the device write
    /// behaviour described in Info runs in this class.
    /// </summary>
    public class SV_SR_RF_EnviroFreq : SVClassRFFreq
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
        public SV_SR_RF_EnviroFreq(Object parent)
            : base(parent, 0, eSvUnits.kHz, "SR RF EnviroFreq")
        {
            ExplorerExcludeHelper = true;
            Info = "SV: Actual RF Frequency" +
                      "min X and max Y are provided by SR" +
                      "Attention: This command is different for SR V1.1 and higher versions." +
                      "SR V1.1 is setting the freqency and stores it at the same time into EEPROM" +
                      "-> EEPROM gets killed if many Environment Scans are started..." +
                      "from SR V1.2 and higher another command (Cmd code 0x98) is implemented" +
                      "to set the frequency without storing it. ";
        }
    }
    #endregion
		
	#region SV_SR_RF_EnviroLevel
    /// <summary>
    /// Same base class and numeric argument as SV_SR_RF_SquelchLevel; only the name, the Info text
    /// and ExplorerExcludeHelper differ.
    /// </summary>
    public class SV_SR_RF_EnviroLevel : SVClassRFValue
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
                
        public SV_SR_RF_EnviroLevel(Object parent)
            : base(parent, 1, eSvUnits.dBu, "SR RF EnviroLevel")
        {
            ExplorerExcludeHelper = true;
            Info = "SV: active RSSI value in dB -> RF level from antenna with highest level ";
        }
    }
    #endregion
	
    #region SV_SR_RF_active_FBlock
    /// <summary>
    /// The flags unit is used with no bit accessors, so the value is handled only through the base
    /// members.
    /// </summary>
    public class SV_SR_RF_active_FBlock : SVClassRFFreqActiveBlock
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }       

        public SV_SR_RF_active_FBlock(Object parent)
            : base(parent, 5, eSvUnits.Flags, "SR RF active FBlock")
        {
            ExplorerExcludeHelper = false;
            Info = "SV: Active FrequencyLimit Block ";
        }
    }
    #endregion

    #region SV_SR_RF_FBlock1
    /// <summary>
    /// FBlock1 to FBlock4 are identical apart from the numeric base argument (1 to 4), the name and
    /// the Info label. The stepsize formula in Info is text only and is not computed here.
    /// </summary>
    public class SV_SR_RF_FBlock1 : SVClassRFFreq
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_SR_RF_FBlock1(Object parent)
            : base(parent, 1, eSvUnits.kHz, "SR RF FBlock1")
        {
            ExplorerExcludeHelper = true;
            Info = "SV: Frequency Limit Block1" +
                       "min: X \t-> provided by SR (lower Freq of FLimitBlock)" +
                       "max: Y\t-> provided by SR (higher Freq of FLimitBlock)" +
                       "\t-> stepsize = (sv->value - sv->min) ";
        }
    }
    #endregion
    
    #region SV_SR_RF_FBlock2
    public class SV_SR_RF_FBlock2 : SVClassRFFreq
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }        
        public SV_SR_RF_FBlock2(Object parent)
            : base(parent, 2, eSvUnits.kHz, "SR RF FBlock2")
        {
            ExplorerExcludeHelper = true;
            Info = "SV: Frequency Limit Block2" +
                      "min: X \t-> provided by SR (lower Freq of FLimitBlock)" +
                      "max: Y\t-> provided by SR (higher Freq of FLimitBlock)" +
                      "\t-> stepsize = (sv->value - sv->min) ";
        }
    }
    #endregion
    
    #region SV_SR_RF_FBlock3
    public class SV_SR_RF_FBlock3 : SVClassRFFreq
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_SR_RF_FBlock3(Object parent)
            : base(parent, 3, eSvUnits.kHz, "SR RF FBlock3")
        {
            ExplorerExcludeHelper = true;
            Info = "SV: Frequency Limit Block3" +
                      "min: X \t-> provided by SR (lower Freq of FLimitBlock)" +
                      "max: Y\t-> provided by SR (higher Freq of FLimitBlock)" +
                      "\t-> stepsize = (sv->value - sv->min) ";
        }
    }
    #endregion

    #region SV_SR_RF_FBlock4
    public class SV_SR_RF_FBlock4 : SVClassRFFreq
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
        public SV_SR_RF_FBlock4(Object parent)           
            : base(parent, 4, eSvUnits.kHz, "SR RF FBlock4")
        {
            ExplorerExcludeHelper = true;
            Info = "SV: Frequency Limit Block4" +
                     "min: X \t-> provided by SR (lower Freq of FLimitBlock)" +
                     "max: Y\t-> provided by SR (higher Freq of FLimitBlock)" +
                     "\t-> stepsize = (sv->value - sv->min) ";
        }
    }
    #endregion

    #region SV_SR_RF_Freq
    /// <summary>
    /// Uses the numeric base argument 0, like EnviroFreq and Tx_Freq, but ExplorerExcludeHelper is
    /// false here, while those two set it to true.
    /// </summary>
    public class SV_SR_RF_Freq : SVClassRFFreq
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }
        public SV_SR_RF_Freq(Object parent)
            :base(parent, 0, eSvUnits.kHz, "SR RF Freq")
        {            
            ExplorerExcludeHelper = false;
            Info = "SV: Actual RF FrequencyRange" +
                     "\tmin: X1 or X2 or X3 or X4" +
                     "\tmax: Y1 or Y2 or Y3 or Y4" +
                     "The range depends on which blocks are valid." +
                     "Min is the lowest frequency of all blocks." +
                     "Max is the highest frequency of all blocks." +
                     "Min/max levels can be from different blocks." +
                     "-> see (FrequenzManagement V2_3.pdf)" +
                     "VELROVEL command to read frequency limits ";
        }
    }
    #endregion
   
    #region SV_SR_RF_PresetInfo
    /// <summary>
    /// Holds the preset block, group and channel as three consecutive bytes in Value; the getters
    /// below unpack them into private fields when they are read.
    /// </summary>
    public class SV_SR_RF_PresetInfo : SVClassRFPresetInfo
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// Cache for byte 0 of Value, refreshed on each read of the property below.
        /// </summary>
        private byte m_SubData_RF_PresetBlock;
        [Browsable(false)]
        [ReadOnly(true)]
        public byte SubData_RF_PresetBlock { get { UpdateSubData(); return m_SubData_RF_PresetBlock; }}

        /// <summary>
        /// Cache for byte 1 of Value.
        /// </summary>
        private byte m_SubData_RF_Group;
        [Browsable(false)]
        [ReadOnly(true)]
        public byte SubData_RF_Group { get { UpdateSubData(); return m_SubData_RF_Group; } }

        /// <summary>
        /// Cache for byte 2 of Value.
        /// </summary>
        private byte m_SubData_RF_Channel;
        [Browsable(false)]        
        [ReadOnly(true)]
        public byte SubData_RF_Channel { get { UpdateSubData(); return m_SubData_RF_Channel; }}

        public SV_SR_RF_PresetInfo(Object parent)
            : base(parent, 0, eSvUnits.Flags, "SR RF PresetInfo")
        {
            ExplorerExcludeHelper = true;
            Info = "SV: Block: Information about the Frequency Preset ";
            // A zero-filled three-byte array gives UpdateSubData a buffer to parse, so reads made
            // before any other assignment to Value return 0 for all three properties.
            byte[] byteArr = new byte[3];
            Value = byteArr;
        }
        /// <summary>
        /// Walks Value with a running offset. Each helper call decodes one unsigned byte at the
        /// offset and returns a count that is added to the offset. If each call returns 1, the
        /// reads land at positions 0, 1 and 2, and Value {2, 5, 7} yields block 2, group 5, channel
        /// 7.
        /// </summary>
        private void UpdateSubData()
        {
            try
            {
                // If Value is not a byte array, this cast throws, and the catch below handles the
                // exception; the cached fields then keep their previous values.
                byte[] byteArr = (byte[])Value;
                int offset = 0;
                object retValue;

                // The order of these three reads fixes the byte layout as block, group, channel;
                // swapping two reads swaps the fields they fill.
                offset += UtilsStructure.GetObjectFromByteArr("UByte", out retValue, offset, byteArr);
                m_SubData_RF_PresetBlock = (byte)retValue;

                offset += UtilsStructure.GetObjectFromByteArr("UByte", out retValue, offset, byteArr);
                m_SubData_RF_Group = (byte)retValue;

                offset += UtilsStructure.GetObjectFromByteArr("UByte", out retValue, offset, byteArr);
                m_SubData_RF_Channel = (byte)retValue;
            }
            catch (Exception ex)
            {
                // The exception is handed on and not rethrown. If a later read fails, the fields
                // already updated keep their new bytes and the rest keep their old ones, and the
                // getter still returns its field.
                VELROVELException.HandleException(ex);
            }
        }
    }
    #endregion
    
    #region SV_SR_Tx_Freq
    /// <summary>
    /// Info marks 0xFFFFFFFF as invalid; this class does not test for that value.
    /// </summary>
    public class SV_SR_Tx_Freq : SVClassRFFreq
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_SR_Tx_Freq(Object parent)
            : base(parent, 0, eSvUnits.kHz, "SR Tx Freq")
        {
            ExplorerExcludeHelper = true;
            Info = "SV: Tx frequency in Hz, value 0xFFFFFFFF means value invalid, no communication between Tx and SR ";
        }
    }
    #endregion
    
    #region SV_SR_Tx_Gain
    /// <summary>
    /// Info marks 255 as invalid; this class makes no check for it.
    /// </summary>
    public class SV_SR_Tx_Gain : SVClassTxGain
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_SR_Tx_Gain(Object parent)
            : base(parent, 2, eSvUnits.dBu, "SR Tx Gain")
        {
            ExplorerExcludeHelper = false;
            Info = "SV: Tx gain in dB, see hardware spec regarding availability" +
                       "Valid range: 0 - 254, 255 means invalid -> no communication between Tx and SR ";
        }
    }		
    #endregion

    #region SV_SR_Tx_RPT
    /// <summary>
    /// Uses the flags unit with no bit accessors. The 255 invalid marker in Info is not checked in
    /// this class.
    /// </summary>
    public class SV_SR_Tx_RPT : SVClassTxRPT
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_SR_Tx_RPT(Object parent)
           : base(parent, 1, eSvUnits.Flags, "SR Tx RPT")
        {
            ExplorerExcludeHelper = false;
            Info = "SV: Tx rest play time (resolution 6 minutes)" +
                    "Valid range: 0 - 254, 255 (0xFF) means invalid -> no communication between Tx and SR ";
        }
    }
    #endregion

    #region SV_SR_Tx_Status
    /// <summary>
    /// Five bit properties, on bits 0 to 4. Bits 5 to 15 have no property and pass through the
    /// setters from Value.
    /// </summary>
    public class SV_SR_Tx_Status : SVClassStatusControl
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// Bit 0 has positive sense in Info (1 means valid), while bits 1 and 2 use 1 to mean an
        /// error, so the flags cannot all be read the same way.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_TxValues_Valid
        {
            get
            { return ((ushort)UnitValue & 0x0001) == 0x0001; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0001;
                else
                    joinedValue &= unchecked((ushort)(~0x0001));
                UnitValue = (ushort)joinedValue;
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_TX_AccError
        {
            get
            { return ((ushort)UnitValue & 0x0002) == 0x0002; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0002;
                else
                    joinedValue &= unchecked((ushort)(~0x0002));
                UnitValue = (ushort)joinedValue;
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_TX_RPTError
        {
            get
            { return ((ushort)UnitValue & 0x0004) == 0x0004; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0004;
                else
                    joinedValue &= unchecked((ushort)(~0x0004));
                UnitValue = (ushort)joinedValue;
            }
        }

        /// <summary>
        /// Flag_TxOff uses bit 3 (0x0008) and Flag_TxMute uses bit 4 (0x0010), and changing one
        /// leaves the other as it was. From 0x0018, clearing TxOff writes 0x0010.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_TxOff
        {
            get
            { return ((ushort)UnitValue & 0x0008) == 0x0008; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0008;
                else
                    joinedValue &= unchecked((ushort)(~0x0008));
                UnitValue = (ushort)joinedValue;
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_TxMute
        {
            get
            { return ((ushort)UnitValue & 0x0010) == 0x0010; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0010;
                else
                    joinedValue &= unchecked((ushort)(~0x0010));
                UnitValue = (ushort)joinedValue;
            }
        }
                        
        public SV_SR_Tx_Status(Object parent)
            : base(parent, 3, eSvUnits.Flags, "SR Tx Status")
        {
           // ExplorerExcludeHelper is true here, unlike in the RF status and control classes.
           ExplorerExcludeHelper = true;
           Info = "SV: -> 16 Flags corresponding to Tx Status" +
                       "| 15 | 14 | 13 | 12 | 11 | 10 | 9 | 8 |" +
                       "    |     |     |      |     |     |    |    |___\t" + "reserved" +
                       "    |     |     |      |     |     |    |______\t" + "reserved" +
                       "    |     |     |      |     |     |_________\t" + "reserved" +
                       "    |     |     |      |     |_____________\t" + "reserved" +
                       "    |     |     |      |_________________\t" + "reserved" +
                       "    |     |     |_____________________\t" + "reserved" +
                       "    |     |_________________________\t" + "reserved" +
                       "    |_____________________________\t" + "reserved" +
                        "  | 7 |  6 |  5 |   4  |  3  | 2 |  1 | 0 |" +
                        "    |     |     |      |     |     |    |    |___\t" + "TxValues Valid (1=OK, 0=NOK)" +
                        "    |     |     |      |     |     |    |______\t" + "Tx AccError (0=OK, 1=Error Accu)" +
                        "    |     |     |      |     |     |_________\t" + "Tx RPTError (0=OK, 1=Error)" +
                        "    |     |     |      |     |_____________\t" + "reserved" +
                        "    |     |     |      |________________\t" + "TxMute (1=muted, 0=not muted)" +
                        "    |     |     |_____________________\t" + "reserved" +
                        "    |     |________________________\t" + "reserved" +
                        "    |____________________________\t" + "reserved ";
        }
    }
    #endregion
}

/*
 * Wraps one 16-bit status word as boolean flags, one property per bit, on top of the
 * SVClassStatusControl base. Each getter masks the inherited UnitValue with a single-bit constant.
 * Each setter reads the inherited Value, converts it to ushort, sets or clears that bit, and
 * writes the whole word back to UnitValue. The flags hold no state of their own, so every read and
 * write goes through those two inherited members. The constructor configures the base and attaches
 * an Info text that charts bits 0 to 7 and marks bits 8 to 15 as reserved.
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
    /// <summary>
    /// Eight flags occupy bits 0 to 7 (masks 0x0001 through 0x0080). Bits 8 to 15 have no property,
    /// so a setter writes them back as they were in Value.
    /// </summary>
    public class SV_SR_StatusDisplay : SVClassStatusControl
    {
        /// <summary>
        /// Returns a fixed literal that no code in this class reads; Browsable(false) keeps it out
        /// of property grids.
        /// </summary>
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        #region Properties

        /// <summary>
        /// ReadOnly(true) only blocks editing in a property grid; code can still call the setter
        /// below.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_LowBat_Text
        {
            // UnitValue is cast to ushort and ANDed with 0x0001. For 0x0005 the result is 1, so
            // the getter returns true; for 0x0004 it is 0, so it returns false.
            get
            { return ((ushort)UnitValue & 0x0001) == 0x0001; }
            set
            {
                // The setter starts from Value, while the getter reads UnitValue. Convert.ToUInt16
                // throws OverflowException for a negative value or one above 65535, and then
                // nothing is written.
                ushort joinedValue = Convert.ToUInt16(Value);
                // Setting ORs the bit in. Clearing ANDs with the complement: ~0x0001 is the int
                // -2, and the unchecked cast turns it into 0xFFFE. From 0x0005, clearing bit 0
                // gives 0x0004.
                if (value)
                    joinedValue |= 0x0001;
                else
                    joinedValue &= unchecked((ushort)(~0x0001));
                // The whole 16-bit word is written back, so all other bits keep whatever Value
                // held.
                UnitValue = (ushort)joinedValue;
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_AF_Clip_Text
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
        public bool Flag_Div_Error_Text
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

        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_RF_Low_Text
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
        /// Bit 4 is a separately stored bit; neither accessor derives it from bit 0 or bit 2.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_Low_Bat_or_Div_Error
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

        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_RF_Low_LED_Ring
        {
            get
            { return ((ushort)UnitValue & 0x0020) == 0x0020; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0020;
                else
                    joinedValue &= unchecked((ushort)(~0x0020));
                UnitValue = (ushort)joinedValue;
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_AF_Clip_LED_Ring
        {
            get
            { return ((ushort)UnitValue & 0x0040) == 0x0040; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0040;
                else
                    joinedValue &= unchecked((ushort)(~0x0040));
                UnitValue = (ushort)joinedValue;
            }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public bool Flag_TX_Mute_LED_Ring
        {
            get
            { return ((ushort)UnitValue & 0x0080) == 0x0080; }
            set
            {
                ushort joinedValue = Convert.ToUInt16(Value);
                if (value)
                    joinedValue |= 0x0080;
                else
                    joinedValue &= unchecked((ushort)(~0x0080));
                UnitValue = (ushort)joinedValue;
            }
        }

        #endregion

        #region C'tor
        /// <summary>
        /// Only the base constructor and two inherited properties are set here; no flag bit is
        /// initialised by this class.
        /// </summary>
        public SV_SR_StatusDisplay(Object parent)
            : base(parent, 6, eSvUnits.Flags, "SR StatusDisplay")
        {
            ExplorerExcludeHelper = true;
            // The pieces are joined with + and contain no newline, so the bit chart becomes one
            // long line with tabs only where \t appears.
            Info = "SV: à 16 Flags = Red Light-ring conditions" + "Shows which Error is shown on the SR-Display and why the LED-Ring-Color turned to red!" +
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
                 "    |     |     |      |     |     |    |    |___\t" + "Low Bat - Text" +
                 "    |     |     |      |     |     |    |______\t" + "AF Clip - Text" +
                 "    |     |     |      |     |     |_________\t" + "DIV Error - Text" +
                 "    |     |     |      |     |_____________\t" + "RF LOW - Text" +
                 "    |     |     |      |________________\t" + "LOW BAT oder DIV ERROR" +
                 "    |     |     |_____________________\t" + "RF LOW - LED Ring" +
                 "    |     |________________________\t" + "AF CLIP - LED Ring" +
                 "    |____________________________\t" + "TX MUTE - LED Ring" +
                "Text: The Error-Text is shown on the SR until the User press Jog-OK! Also the LED-Ring-Color stays red until the User press Jog-OK - except RF LOW and AF LOW à if  " +
                "a valid Level is available for more than 5 seconds after RF (or AF) -LOW à the LED-Ring-Color switches back to green (if no other Error is active). ";
        }
        #endregion
    }
}

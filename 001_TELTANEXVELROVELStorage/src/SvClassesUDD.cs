/*
 * Declares five update-device values, each a subclass of either a halfword or a word base class,
 * fixing the numeric base argument, the flags unit and a display name. None adds properties or
 * logic; each constructor only sets ExplorerExcludeHelper to true and attaches an Info text.
 * Reading, writing and clearing of the values are left entirely to the base classes. Where Info
 * describes bit layouts or links between values, nothing in these classes implements them.
 */
using System;
using System.ComponentModel;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VELROVEL.Utils;
using Foundation;
using Object = TELTANEX.VALRIBEX.Storage.Object;

#pragma warning disable 108

namespace TELTANEX.VELROVEL.Storage
{
    #region SV_UDD_ActiveSA
    /// <summary>
    /// Info is a single space, so this value carries no description text.
    /// </summary>
    public class SV_UDD_ActiveSA : SvClassUDDHalfword
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_UDD_ActiveSA(Object parent)
            : base(parent, 5, eSvUnits.Flags, "UDD ActiveSA")
        {
            ExplorerExcludeHelper = true;
            Info = " ";
    }
    }
    #endregion
    #region SV_UDD_Baudrate
    /// <summary>
    /// Derives from the word base, like Stammnummer; ActiveSA, Errorflag and Progress use the
    /// halfword base.
    /// </summary>
    public class SV_UDD_Baudrate : SvClassUDDWord
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_UDD_Baudrate(Object parent)
            : base(parent, 3, eSvUnits.Flags, "UDD Baudrate")
        {
            ExplorerExcludeHelper = true;
            Info = "SV: \"UDD Baudrate\" shows actually selected baudrate of update device" +
                "only if update device initialization and startup is finished the value changes to != \"0\"" +
                "only after value changed to a value different from \"0\" it is possible to: " +
                " set this SV to select a different baudrate, value=baudrate" +
                "  set this SV to \"0\" to advise UDD to select best/highest baudrate available" +
                "error flag may get set when baudrate value written is not supported by HUB hardware or device ";
        }
    }
    #endregion
    #region SV_UDD_Errorflag
    /// <summary>
    /// Info describes a bit layout, with an error code in bits 0 to 7 and flags above, but this
    /// class defines no accessors for it.
    /// </summary>
    public class SV_UDD_Errorflag : SvClassUDDHalfword
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_UDD_Errorflag(Object parent)
            : base(parent, 1, eSvUnits.Flags, "UDD Errorflag")
        {
            ExplorerExcludeHelper = true;
            Info = "SV: \"UDD Errorflag\" displays Error of ACP communication with device, related to message number of \"UDD Progress\"" +
                "bit   7..0:     ACP Errorcode" +
                "bit   8:         ACP timeouts exceeded for this message" +
                "bit   9:         ACP error in message reply" +
                "bit 10..11:    reserved" +
                "bit 12:         Baudrate select error" +
                "bit 13:         Stammnummer read error" +
                "bit 14..15:    reserved ";
        }
    }
    #endregion

    #region SV_UDD_Progress
    /// <summary>
    /// Info says that any write here clears the error flag, but no code in this class links the two
    /// values.
    /// </summary>
    public class SV_UDD_Progress : SvClassUDDHalfword
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_UDD_Progress(Object parent)
            : base(parent, 0, eSvUnits.Flags, "UDD Progress")
        {
            ExplorerExcludeHelper = true;
            Info = "SV: \"UDD Progress\" value is derived from data stream sequence number only" +
                "Clear \"UDD Errorflag\" by writing ANY VALUE to \"UDD Progress\" (doesn't do any harm when done in normal operation without error occurence) ";
        }
    }
    #endregion
    #region SV_UDD_Stammnummer
    /// <summary>
    /// Uses the word base with numeric argument 4; the value is stored and read only through the
    /// base members.
    /// </summary>
    public class SV_UDD_Stammnummer : SvClassUDDWord
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_UDD_Stammnummer(Object parent)
            : base(parent, 4, eSvUnits.Flags, "UDD Stammnummer")
        {
            ExplorerExcludeHelper = true;
            Info = "SV: \"UDD Stammnummer\" shows VELROVEL code of device connected" +
                "only updated if \"UDD Timer\" is set != \"0\" ";
        }
    }
    #endregion
}

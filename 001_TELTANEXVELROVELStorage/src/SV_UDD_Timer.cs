/*
 * Defines a storage variable that passes its parent to a halfword base with profile 2, no unit,
 * type label "UDD Timer" and channel 0. It then hides itself from explorer views and attaches an
 * info text.
 */
using System;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// SV: “UDD Timer”
    /// </summary>
    public class SV_UDD_Timer : SvClassUDDHalfword
    {

    [System.ComponentModel.Browsable(false)]
    public string VersionOfGeneration
        {
            get
            {
                return "11 05 17-15:14";
            }

        }

    public SV_UDD_Timer(TELTANEX.VALRIBEX.Storage.Object parent)
            : base(parent/*parent*/, (UInt16)2/*profile*/, Foundation.eSvUnits.unitless, "UDD Timer"/*svClassType*/, (Byte)0/*chn*/)
        {

            //do not visualize this object
            ExplorerExcludeHelper = true;

            // The text states that the value is a timeout in milliseconds and that 0 turns the
            // feature off.
            Info = "SV: \"UDD Timer\" reflects the timeout in \"ms\" to keep baudrate selection active by reading Stammnummer via ACP\"0\" means off (default), no Stammnummer read ";
        }
    }
}

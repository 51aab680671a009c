/*
 * Defines a SVClassUByte subclass whose constructor passes its parent, the number 7, no unit and
 * the name "MaxRoomPresetNr" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Highest room preset number of the IVM4 at address 7.
    /// </summary>
    public class SV_IVM_MaxRoomPresetNr : SVClassUByte
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// 7 is one below the 8 used by SV_IVM_RoomPresetNr, which uses SVClassEffectNr.
        /// </summary>
        public SV_IVM_MaxRoomPresetNr(VALRIBEX.Storage.Object parent)
            : base(parent, 7, Foundation.eSvUnits.noUnit, "MaxRoomPresetNr", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}

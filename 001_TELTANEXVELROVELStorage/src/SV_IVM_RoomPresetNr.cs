/*
 * Defines a SVClassEffectNr subclass whose constructor passes its parent, the number 8, no unit
 * and the name "RoomPresetNr" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Selected room preset of the IVM4 at address 8.
    /// </summary>
    public class SV_IVM_RoomPresetNr : SVClassEffectNr
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// 8 is one above SV_IVM_MaxRoomPresetNr's 7, as with the EQ and dynamics pairs.
        /// </summary>
        public SV_IVM_RoomPresetNr(VALRIBEX.Storage.Object parent)
            : base(parent, 8, Foundation.eSvUnits.noUnit, "RoomPresetNr", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}

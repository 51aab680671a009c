/*
 * Defines Wordclock Active as an SVClassOnOff value without a unit, built from its parent with the
 * number 8. It has no channel suffix, unlike most on/off values here.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// This class represents ON or OFF state
    /// </summary>
    public class SV_Wordclock_Active : SVClassOnOff
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Wordclock_Active(VALRIBEX.Storage.Object parent)
            : base(parent, 8, Foundation.eSvUnits.noUnit, "Wordclock Active", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}

/*
 * Defines a SVClassUByte subclass whose constructor passes its parent, the number 4, no unit and
 * the name "AlgoGroups" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Algorithm groups of the IVM4 at address 4.
    /// </summary>
    public class SV_IVM_AlgoGroups : SVClassUByte
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_IVM_AlgoGroups(VALRIBEX.Storage.Object parent)
            : base(parent, 4, Foundation.eSvUnits.noUnit, "AlgoGroups", 0)
        {
            ExplorerExcludeHelper = false;

            // Info is given a single space, not an empty string, as in every sibling class.
            Info = " ";
        }
    }
}

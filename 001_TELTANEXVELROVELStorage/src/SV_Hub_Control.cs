/*
 * Declares the hub's control word as an SVClassStatusControl state variable. The constructor fixes
 * the number 1, no unit, the name Control and access 0, taking only the parent from the caller.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Control word of the hub at address 1.
    /// </summary>
    public class SV_Hub_Control : SVClassStatusControl
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Hub_Control(VALRIBEX.Storage.Object parent)
            : base(parent, 1, Foundation.eSvUnits.noUnit, "Control", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}

/*
 * Defines a SVClassLowCutFreq subclass whose constructor passes its parent, the number 11, the
 * hertz unit and the name "LowCutFreq" to the base.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Low cut frequency of the IVM4 at address 11.
    /// </summary>
    public class SV_IVM_LowCutFreq : SVClassLowCutFreq
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// siHertz sets the unit; the matching on/off class, SV_IVM_LowCutOnOff, passes 12 with no
        /// unit.
        /// </summary>
        public SV_IVM_LowCutFreq(VALRIBEX.Storage.Object parent)
            : base(parent, 11, Foundation.eSvUnits.siHertz, "LowCutFreq", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}

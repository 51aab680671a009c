/*
 * Defines a SVClassCountryCode subclass whose constructor passes its parent, the number 0, no unit
 * and the name "CountryCode Selected" to the base; nothing else is added.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    /// <summary>
    /// Selected country code of the IVM4 at address 0.
    /// </summary>
    public class SV_IVM_CountryCode_Selected : SVClassCountryCode
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        /// <summary>
        /// The name passed has a space where the class name has an underscore.
        /// </summary>
        public SV_IVM_CountryCode_Selected(VALRIBEX.Storage.Object parent)
            : base(parent, 0, Foundation.eSvUnits.noUnit, "CountryCode Selected", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}

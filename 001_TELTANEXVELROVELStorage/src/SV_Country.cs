/*
 * Defines the Country value on SVClassCountryCode without a unit, constructed from its parent with
 * the number 3 and the display name "Country".
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_Country : SVClassCountryCode
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_Country(VALRIBEX.Storage.Object parent)
            : base(parent, 3, Foundation.eSvUnits.noUnit, "Country", 0)
        {
            ExplorerExcludeHelper = false;

            Info = " ";
        }
    }
}

/*
 * Defines TextDisplay as an SVClassString value without a unit, with the number 6. Unlike most
 * string values here, it sets ExplorerExcludeHelper to true.
 */
using System;
using System.ComponentModel;
using Notf = TELTANEX.VALRIBEX.Storage.Notifier;
using TELTANEX.VELROVEL.Utils;

namespace TELTANEX.VELROVEL.Storage
{
    public class SV_TextDisplay : SVClassString
    {
        [Browsable(false)]
        public string VersionOfGeneration { get { return "11 05 17-15:14"; } }

        public SV_TextDisplay(VALRIBEX.Storage.Object parent)
            : base(parent, 6, Foundation.eSvUnits.noUnit, "TextDisplay", 0)
        {
            ExplorerExcludeHelper = true;

            Info = " ";
        }
    }
}

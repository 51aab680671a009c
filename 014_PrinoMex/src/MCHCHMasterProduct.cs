using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;

namespace PrinoMex
{
    /// <summary>
    /// Form designed for 4 channel factory master product
    /// </summary>
    [SupportedNodes(new ushort[] { 32 }, "CTs 4200USPCN Factory Channel Master")]
    public class MCHCHMasterProduct4 : MCHCHMasterProductForm
    {
        // Parameterless constructor leaves ModelName unset; the channel list constructor is the
        // one that names the model.
        public MCHCHMasterProduct4() { }

        // ModelName is assigned after the base constructor has run with the nodes, so base
        // construction cannot see this name.
        public MCHCHMasterProduct4(List<PanelNodeChannel> nodes) : base(nodes) { ModelName = "CTs 4200USPCN Factory Channel Master Panel"; }

        /// <summary>
        /// Return a list of the channels that can be edited in the Channel Control Page
        /// </summary>
        /// <returns></returns>
        public override List<Channel> GetDefaultChannels() => new[] { 1, 2, 3, 4 }.Select(c => new Channel("Output" + c, c, eChannelType.VolumeControl)).ToList();
    }

    /// <summary>
    /// Form designed for 8 channel factory master product
    /// </summary>
    [SupportedNodes(new ushort[] { 33 }, "CTs 8200USPCN Factory Channel Master")]
    public class MCHCHMasterProduct8 : MCHCHMasterProductForm
    {
        // Parameterless constructor leaves ModelName unset; only the nodes constructor sets it.
        public MCHCHMasterProduct8() { }

        // Same ordering as the 4 channel panel: the base constructor takes the nodes first, then
        // the 8 channel model name is set.
        public MCHCHMasterProduct8(List<PanelNodeChannel> nodes) : base(nodes) { ModelName = "CTs 8200USPCN Factory Channel Master Panel"; }

        /// <summary>
        /// Return a list of the channels that can be edited in the Channel Control Page
        /// </summary>
        /// <returns></returns>
        public override List<Channel> GetDefaultChannels() => new[] { 1, 2, 3, 4, 5, 6, 7, 8 }.Select(c => new Channel("Output" + c, c, eChannelType.VolumeControl)).ToList();
    }
}

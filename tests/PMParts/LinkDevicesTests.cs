/*
 * Tests the dialog view model that lists Soundweb London nodes for linking. A stub node offers a
 * linking virtual device unless Linkable is cleared, and the node list passed in also holds a
 * null. After activation only linkable nodes are listed, keyed as address then name, in address
 * order, with the first one selected. OK stores the chosen node. A second activation, after
 * deactivation, followed by Cancel clears that node without listing any entry twice.
 */
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using ControlPanels;
using ControlPanels.ViewModels;
using Foundation.Interfaces;
using Xunit;

namespace Tests.PMParts
{
    public class LinkDevicesTests
    {
        class VD : IVirtualDevice
        {
            public byte Index => 1;
            public string Name => "Link";
        }

        class London : ISoundwebLondonNode
        {
            public ushort Address { get; set; }
            public bool IsMatched { get; set; }
            public string Name { get; set; }
            public bool Linkable = true;
            public IVirtualDevice GetLinkingVirtualDevice() => Linkable ? new VD() : null;
            public void SetSafeMode(bool on) { }
        }

        [Fact]
        public void OnlyLinkableNodesAreListedInOrderAndOkPicksTheSelectedOne()
        {
            var stage = new London { Address = 7, Name = "Stage" };
            var foh = new London { Address = 3, Name = "FOH" };
            var vm = new LinkDevicesViewModel(ExplorerSortDescriptions.ByAddress,
                new List<ISoundwebLondonNode> { stage, null, new London { Address = 1, Name = "Amp", Linkable = false }, foh });
            ((IActivate)vm).Activate();

            // The node at address 1 is left out because it is not linkable, and 3 comes before 7
            // even though FOH was passed last.
            Assert.Equal(new[] { "3 : FOH", "7 : Stage" }, vm.DictionarySoundwebLondonNodes.Keys.ToArray());
            Assert.Same(foh, vm.SelectedItem.Value.Value);
            vm.SelectedItem = vm.DictionarySoundwebLondonNodes.Last();
            vm.OnOkClicked();
            Assert.Same(stage, vm.SelectedNode);

            // Reopened and cancelled: the earlier answer is dropped and nothing is listed twice.
            ((IDeactivate)vm).Deactivate(true);
            ((IActivate)vm).Activate();
            vm.OnCancelClicked();
            Assert.Null(vm.SelectedNode);
            Assert.Equal(2, vm.DictionarySoundwebLondonNodes.Count);
        }
    }
}

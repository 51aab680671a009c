/*
 * Each test sets up a fresh node collection and a mock state machine. Before the setup it saves
 * the singleton and the IoC resolver so the finally block can restore both. The view model reads
 * the rack counts, offers a start address per orientation and validates every change. Its checks
 * compare against devices in the collection and against the other orientation's range, and report
 * which rule failed in ErrorText. UpdateRackInfo copies the accepted start addresses back into the
 * information object.
 */
using Caliburn.Micro;
using Foundation.Interfaces;
using Moq;
using PMComponents.ViewModels;
using TELTANEX.VALRIBEX.Storage;
using Tests.Storage;
using Xunit;

namespace Tests.PMComponents
{
    // Addressing the racks of associated amplifiers: the dialog offers the first free block of
    // addresses and refuses blocks that overlap each other or a device already in the venue.
    public class AddressRacksTests
    {
        [Fact]
        public void OffersTheFirstFreeBlockAndRefusesTakenOrOverlappingAddresses()
        {
            var old = IoC.GetInstance;
            // Every IoC lookup now returns a new mock state machine, so the view model needs no
            // real shell.
            IoC.GetInstance = (t, k) => new Mock<IStateMachine>().Object;
            // a venue of its own; the one other tests left is put back afterwards
            var instance = typeof(NodeCollectionManager).GetProperty("Instance");
            var venue = instance.GetValue(null);
            // The singleton property is cleared through reflection so CreateInstance builds a new
            // collection instead of reusing the one left by other tests.
            instance.SetValue(null, null);
            NodeCollectionManager.CreateInstance();
            try
            {
                NodeCollectionManager.Instance.Add(new TestAmpNode(1, false, null, true));
                NodeCollectionManager.Instance.Add(new TestAmpNode(2, false, null, true));
                // Three amplifiers in the unoriented block and two in the left block.
                var info = new PMRackAddressInformation { HouseNoneAmplifiersCount = 3, HouseLeftAmplifiersCount = 2 };
                var vm = new AddressRacksViewModel();

                vm.Initialize(info, null);
                Assert.True(vm.IsNoOrientation);
                // With the two amplifiers added above, the first free block of three starts at 3
                // and ends at 5 (3 + 3 - 1).
                Assert.Equal(3, vm.HouseNoneStartAddress);
                Assert.Equal(5, vm.HouseNoneEndAddress);

                // Left block becomes 20..21 (two amplifiers).
                vm.HouseLeftStartAddress = 20;
                // Unoriented block 2..4 covers an address already used by a venue device.
                vm.HouseNoneStartAddress = 2;
                Assert.False(vm.CanUpdateRackInfo);
                Assert.Equal("Conflicting address with existing venue device.", vm.ErrorText);

                // Unoriented 19..21 is clear of the venue but overlaps left 20..21, giving the
                // overlap message instead.
                vm.HouseNoneStartAddress = 19;
                Assert.False(vm.CanUpdateRackInfo);
                Assert.Equal("Device ranges overlap.", vm.ErrorText);

                // 10..12 is clear of both the venue devices and the left block 20..21.
                vm.HouseNoneStartAddress = 10;
                Assert.True(vm.CanUpdateRackInfo);
                vm.UpdateRackInfo();
                Assert.True(info.IsAddressSpecified);
                Assert.Equal(10, info.HouseNoneAddress);
                Assert.Equal(20, info.HouseLeftAddress);
            }
            finally
            {
                // Destroying this test's collection and then restoring the saved one leaves the
                // singleton as other tests expect it.
                NodeCollectionManager.DestroyInstance();
                instance.SetValue(null, venue);
                IoC.GetInstance = old;
            }
        }

        [Fact]
        public void IgnoresTheRangeOfAnOrientationNotOffered()
        {
            var old = IoC.GetInstance;
            IoC.GetInstance = (t, k) => new Mock<IStateMachine>().Object;
            var instance = typeof(NodeCollectionManager).GetProperty("Instance");
            var venue = instance.GetValue(null);
            instance.SetValue(null, null);
            NodeCollectionManager.CreateInstance();
            try
            {
                // only the unoriented block is offered; the left block's range must not stay at 1
                var vm = new AddressRacksViewModel();
                vm.Initialize(new PMRackAddressInformation { HouseNoneAmplifiersCount = 3, HouseLeftAmplifiersCount = 2 }, null);

                // The collection is empty, so 2..4 can conflict only with the left block's range;
                // the rule being tested is that this range is ignored.
                vm.HouseNoneStartAddress = 2;
                Assert.True(vm.CanUpdateRackInfo);
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
                instance.SetValue(null, venue);
                IoC.GetInstance = old;
            }
        }
    }
}

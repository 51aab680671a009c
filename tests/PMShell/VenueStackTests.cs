using Foundation;
using Foundation.Interfaces;
using PMShell;
using Storage.Models;
using TELTANEX.VALRIBEX.Storage;
using Venue.Models;
using Xunit;

namespace Tests.PMShell
{
    // 036's VenueModel over 044's PMNodeCollectionFactory, as the venue surface adds stacks and racks.
    public class VenueStackTests
    {
        [Fact]
        public void ARackIsARackWhateverASpeakerDropLeftAndAStackIsTheArrayItsSpeakerContainersNames()
        {
            NodeCollectionManager.DestroyInstance();    // an empty venue
            NodeCollectionManager.CreateInstance();
            try
            {
                var factory = new PMNodeCollectionFactory();
                var model = new VenueModel(factory, VenueElementKeyFactory.Instance);
                IVenueElementKey root = NodeCollectionManager.Instance.RootNodeCollection.Key;

                // speakers dropped into an existing array leave its kind set (AddSpeakersFromToolBox);
                // an amplifier from the toolbox then asks for its rack
                factory.SpeakerContainers = SpeakerContainers.Unknown;
                Assert.IsType<PMRackModel>(model.CreateAndAdd(DeviceContainerType.Rack, containerKey: root));

                factory.SpeakerContainers = SpeakerContainers.Back;     // as PMVenueViewModel.DoAddStack asks
                var stack = Assert.IsType<PMArrayModel>(model.CreateAndAdd(DeviceContainerType.PMArray, containerKey: root, name: "Stack 1"));
                Assert.Equal("Stack 1", stack.Name);
                Assert.True(stack.InvertYAxis);                         // the back array
                Assert.Equal(SpeakerContainers.None, factory.SpeakerContainers);   // spent
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
            }
        }
    }
}

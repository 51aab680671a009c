using System;
using System.Collections.Generic;
using Caliburn.Micro;
using Foundation.Interfaces;
using Moq;
using PMComponents.CacheManager;
using PMComponents.Interfaces;
using Storage.Band;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using Xunit;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace Tests.EQ
{
    // The group EQ cache (filled when a venue file loads): a group's curves are mapped onto the
    // filters of the amplifier channels its speaker bandpasses drive, the filter being the band's
    // place on its channel, so tuning can send each curve to the right filter.
    public class GroupEqCacheTests
    {
        // An I-Tech HD (class 76) with channel 2's EQ and array-size compensation objects; every
        // variable has its own key.
        private class ITechHDNode : Node
        {
            public ITechHDNode() : base(7, false, null, false)
            {
                ClassID = 76;
                Key = new Mock<IVenueElementKey>().Object;
                VirtualDevices.Add(VirtualDeviceFactory(0));
                AddObject(PMAmplifierSVTableBasic.ConvertObjAddr("9.35.2"), 98);
                AddObject(0x1D2702, 13);
            }

            private void AddObject(uint address, int svCount)
            {
                Object o = ObjectFactory(0, address, 0);
                for (ushort id = 0; id < svCount; id++) o.StateVariables.Add(StateVariableFactory(0, id, o, new Mock<IVenueElementKey>().Object));
                VirtualDevices[0].Objects.Add(o);
            }
        }

        [Fact]
        public void A_groups_curves_map_onto_the_filters_of_the_channels_its_bandpasses_drive()
        {
            var old = IoC.GetInstance;
            IoC.GetInstance = (t, k) => t == typeof(TELTANEX.VALRIBEX.Storage.Interfaces.IEnumDescConverterCache) ? new global::Storage.EnumDescConverterCache()
                : t == typeof(IEventAggregator) ? (object)new EventAggregator() : null;
            NodeCollectionManager.CreateInstance();
            try
            {
                var amp = new ITechHDNode();
                NodeCollectionManager.Instance.Add(amp);
                var channel = new RackBandpass(null, "H", amp.Key, 2, 0, null, null);
                var hf = new SpeakerBandpass(null, "H", 1, 0, null, null) { AssociatedBandpass = channel };
                BandGroup bands = PMAmplifierSVTable.GetBandsForChannel(amp, 2);
                var group = Guid.NewGuid();
                var curves = new Dictionary<int, PEQ_Params[]> { { 1, new[] { bands[4].PEQCurveParameters, bands[2].PEQCurveParameters } } };
                var eq = new Dictionary<Guid, Dictionary<int, PEQ_Params[]>> { { group, curves } };
                var cache = (ICacheManager)Activator.CreateInstance(typeof(EQCacheValue).Assembly.GetType("PMComponents.CacheManager.CacheManager"), true);

                cache.CacheEQMapping(new IBandpass[] { hf, channel }, eq);

                // Per curve a channel takes the first parameter that is one of its bands.
                Assert.True(cache.TryGetEQCache(new BandGroupIndex(amp.Key, 2), out var filters));
                var filter = Assert.Single(filters);
                Assert.Equal(4, filter.Key);
                Assert.Equal(group, filter.Value.GroupItemKey);
                Assert.Equal(1, filter.Value.CurveIndex);
                Assert.Equal(0, filter.Value.ParamIndex);
                Assert.False(cache.TryGetEQCache(new BandGroupIndex(amp.Key, 1), out _));

                // Caching again replaces what the device had; clearing empties the cache.
                curves[1] = new[] { bands[2].PEQCurveParameters };
                cache.CacheEQMapping(new IBandpass[] { hf }, eq);
                Assert.True(cache.TryGetEQCache(new BandGroupIndex(amp.Key, 2), out filters));
                Assert.Equal(2, Assert.Single(filters).Key);
                cache.ClearEQCache();
                Assert.False(cache.TryGetEQCache(new BandGroupIndex(amp.Key, 2), out _));
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
                IoC.GetInstance = old;
            }
        }
    }
}

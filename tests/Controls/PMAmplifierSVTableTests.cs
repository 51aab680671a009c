/*
 * Builds an I-Tech HD node with one virtual device holding channel 2's EQ object and its
 * compensation object. It checks that PMAmplifierSVTable turns them into a band group with the
 * right bypass, frequency and enable variables.
 */
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using Xunit;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace Tests.Controls
{
    public class PMAmplifierSVTableTests
    {
        /// <summary>An I-Tech HD (class 76) with the EQ and array-size compensation objects of channel 2.</summary>
        private class ITechHDNode : Node
        {
            /// <summary>
            /// Address 7 with class 76. The EQ object gets variables 0 to 97 and the compensation
            /// object gets 0 to 12.
            /// </summary>
            public ITechHDNode()
                : base(7, false, null, false)
            {
                ClassID = 76;
                VirtualDevices.Add(VirtualDeviceFactory(0));
                AddObject(PMAmplifierSVTableBasic.ConvertObjAddr("9.35.2"), 98);
                AddObject(0x1D2702, 13);
            }

            private void AddObject(uint address, int svCount)
            {
                Object o = ObjectFactory(0, address, 0);
                // Ids start at 0 and match each variable's index, so the StateVariables[n] lookups
                // below find id n.
                for (ushort id = 0; id < svCount; id++) o.StateVariables.Add(StateVariableFactory(0, id, o));
                VirtualDevices[0].Objects.Add(o);
            }
        }

        [Fact]
        public void ReadsAChannelsEQBandsWithTheirBypassSwitches()
        {
            var node = new ITechHDNode();
            Object eq = node.VirtualDevices[0].Objects[PMAmplifierSVTableBasic.ConvertObjAddr("9.35.2")];

            BandGroup bands = PMAmplifierSVTable.GetBandsForChannel(node, 2);

            // The last two EQ variables, 96 and 97, are the bypass switches.
            Assert.Equal(new[] { eq.StateVariables[96], eq.StateVariables[97] }, bands.BypassParameters);
            // The group has 17 bands, and the last one, index 16, takes its enable from variable
            // 12 of the compensation object.
            Assert.Equal(17, bands.Count);
            Assert.Same(eq.StateVariables[7], bands[1].Parameters._FrequencySVI.SV);
            Assert.True(bands[16].IsArraySizeComp);
            Assert.Same(node.VirtualDevices[0].Objects[0x1D2702].StateVariables[12], bands[16].Parameters._ActiveSVI.SV);
        }
    }
}

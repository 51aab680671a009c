/*
 * Builds a class-76 amplifier node holding one virtual device with channel 2's EQ and limiter
 * objects. It checks how PMAmplifierSVTableBasic maps a channel, band or monitor type to those
 * objects' state variables.
 */
using TELTANEX.VALRIBEX.Storage;
using Xunit;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace Tests.Storage
{
    public class PMAmplifierSVTableBasicTests
    {
        /// <summary>An I-Tech HD (class 76) with the EQ and limiter objects of channel 2.</summary>
        private class ITechHDNode : Node
        {
            /// <summary>
            /// Class id 76 with one virtual device. Each object's address is converted from a
            /// dotted string by the table's own ConvertObjAddr.
            /// </summary>
            public ITechHDNode()
                : base(7, false, null, false)
            {
                ClassID = 76;
                VirtualDevices.Add(VirtualDeviceFactory(0));
                // 98 state variables for the EQ object and 2 for the limiter, so that every index
                // the assertions read exists.
                AddObject(PMAmplifierSVTableBasic.ConvertObjAddr("9.35.2"), 98);
                AddObject(PMAmplifierSVTableBasic.ConvertObjAddr("16.17.2"), 2);
            }

            private void AddObject(uint address, int svCount)
            {
                Object o = ObjectFactory(0, address, 0);
                // Ids run from 0 to svCount - 1, so StateVariables[i] has id i.
                for (ushort id = 0; id < svCount; id++) o.StateVariables.Add(StateVariableFactory(0, id, o));
                VirtualDevices[0].Objects.Add(o);
            }
        }

        [Fact]
        public void MapsAChannelToItsFilterAndMonitorStateVariables()
        {
            var node = new ITechHDNode();
            Object eq = node.VirtualDevices[0].Objects[PMAmplifierSVTableBasic.ConvertObjAddr("9.35.2")];

            // Channel 2 has 16 filter parameter sets, and band 1 maps Enable, Frequency and Type
            // to indexes 6, 7 and 11. Channel 3 has no objects and gets 0.
            Assert.Equal(16, PMAmplifierSVTableBasic.GetFilterParamsCount(node, 2));
            var band1 = PMAmplifierSVTableBasic.GetFilterParams(node, 2, 1);
            Assert.Same(eq.StateVariables[6], band1.Enable);
            Assert.Same(eq.StateVariables[7], band1.Frequency);
            Assert.Same(eq.StateVariables[11], band1.Type);

            var limiter = PMAmplifierSVTableBasic.GetMonitorParameter(node, 2, PMMonitorParameterType.LimiterThreshold);
            // The limiter address "16.17.2" converts to 0x101102, and its threshold is state
            // variable 1.
            Assert.Same(node.VirtualDevices[0].Objects[0x101102].StateVariables[1], limiter);
            Assert.Equal(0, PMAmplifierSVTableBasic.GetFilterParamsCount(node, 3));
        }
    }
}

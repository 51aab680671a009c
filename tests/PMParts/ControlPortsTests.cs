/*
 * Exercises the undo records for a port's mode change against a stub device whose input and output
 * lists each hold two stub ports. The input record is built after its change was made, and
 * Unexecute runs first. The output record is built before its change, and Execute runs first.
 * Between them both directions are checked in both orders. Each time, the port at index 0 is
 * checked to still be Analog, showing that a record changes only its own port.
 */
using System;
using System.Collections.Generic;
using ControlPorts;
using ControlPorts.UndoEvents.ControlPorts;
using Xunit;

namespace Tests.PMParts
{
    public class ControlPortsTests
    {
        enum PortMode { Analog, Digital }

        class Port : ISoundwebLondonControlPort
        {
            public Enum Mode { get; set; }
            public ISoundwebLondonControlPortParent Parent { get; set; }
        }

        class Device : ISoundwebLondonControlPortParent
        {
            public IList<ISoundwebLondonControlPort> Inputs { get; } = new List<ISoundwebLondonControlPort>();
            public IList<ISoundwebLondonControlPort> Outputs { get; } = new List<ISoundwebLondonControlPort>();
        }

        [Fact]
        public void UndoOfAPortModeChangeExecutesAndUnexecutesOnTheParentsPort()
        {
            var device = new Device();
            foreach (var list in new[] { device.Inputs, device.Inputs, device.Outputs, device.Outputs })
                list.Add(new Port { Mode = PortMode.Analog, Parent = device });

            // the user has already switched input 1 to digital
            device.Inputs[1].Mode = PortMode.Digital;
            // Going by the assertions, the arguments after the port are the old mode and then the
            // new one; Unexecute restores the second argument and Execute applies the third.
            var undoInput = new UndoInputPortModeChange((Port)device.Inputs[1], PortMode.Analog, PortMode.Digital, null, null);
            Assert.True(undoInput.Unexecute());
            Assert.Equal(PortMode.Analog, device.Inputs[1].Mode);
            Assert.True(undoInput.Execute());
            Assert.Equal(PortMode.Digital, device.Inputs[1].Mode);
            Assert.Equal(PortMode.Analog, device.Inputs[0].Mode);

            // output 1's change is still to be made: Execute makes it, Unexecute takes it back
            var undoOutput = new UndoOutputPortModeChange((Port)device.Outputs[1], PortMode.Analog, PortMode.Digital, null, null);
            Assert.True(undoOutput.Execute());
            Assert.Equal(PortMode.Digital, device.Outputs[1].Mode);
            Assert.Equal(PortMode.Analog, device.Outputs[0].Mode);
            Assert.True(undoOutput.Unexecute());
            Assert.Equal(PortMode.Analog, device.Outputs[1].Mode);
        }
    }
}

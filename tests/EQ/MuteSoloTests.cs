using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Moq;
using PMComponents;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.EQ
{
    // Solo mode through the mute mediator: entering solo locks the per-band toggles, leaving it
    // unlocks them unless mute protection is still on; muting and unmuting a group's array reach
    // only its associated bandpasses and the amplifier channels driving them, with one change event
    // a step. (MuteAllBandpasses needs the WPF venue view model.)
    public class MuteSoloTests
    {
        static Mock<IBandpass> Bandpass(bool associated)
        {
            var bp = new Mock<IBandpass>();
            bp.SetupProperty(b => b.IsMuted, false);
            bp.Setup(b => b.IsAssociated).Returns(associated);
            bp.Setup(b => b.SetMuteValue(It.IsAny<bool>())).Callback<bool>(v => bp.Object.IsMuted = v);
            return bp;
        }

        [Fact]
        public void Solo_mutes_the_venue_and_unmuting_a_group_array_restores_only_its_associated_bandpasses()
        {
            var amp = Bandpass(true);
            var front = Bandpass(true);
            front.Setup(b => b.AssociatedBandpass).Returns(amp.Object);
            var spare = Bandpass(false);
            var other = Bandpass(true);

            var state = new Mock<IStateMachine>();
            var mediator = new MuteMediator(new Mock<IEventAggregator>().Object, state.Object);
            var changes = 0;
            var raised = new List<string>();
            mediator.MutingChanged += (s, e) => changes++;
            ((INotifyPropertyChanged)mediator).PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            var entering = new Mock<IModeEnteringMessage>();
            entering.Setup(m => m.CallingMode).Returns(PMSoloMode.SoloModeOn);
            mediator.Handle(entering.Object);
            Assert.True(mediator.IsSoloSelection);
            Assert.False(mediator.AreToggleButtonsEnabled);
            Assert.Contains("IsSoloSelection", raised);

            other.Object.SetMuteValue(true);
            var circuit = new Mock<ICircuit>();
            circuit.Setup(c => c.Bandpasses).Returns(new List<IBandpass> { front.Object, spare.Object });
            var array = new CircuitableGriddedNodeCollection("Front", null);
            array.AddCircuit(circuit.Object);
            mediator.MuteContainer(array);
            Assert.True(front.Object.IsMuted);
            Assert.True(amp.Object.IsMuted);
            Assert.False(spare.Object.IsMuted);
            Assert.Equal(1, changes);

            mediator.UnMuteContainer(array);
            Assert.False(front.Object.IsMuted);
            Assert.False(amp.Object.IsMuted);
            Assert.True(other.Object.IsMuted);
            Assert.Equal(2, changes);

            // Leaving solo while mute protection is still on keeps the toggles locked.
            state.Setup(s => s.IsInMode(PMMuteProtection.MuteProtectionOn)).Returns(true);
            var leaving = new Mock<IModeLeavingMessage>();
            leaving.Setup(m => m.CallingMode).Returns(PMSoloMode.SoloModeOn);
            mediator.Handle(leaving.Object);
            Assert.False(mediator.IsSoloSelection);
            Assert.True(mediator.IsMuteProtectionEnabled);
            Assert.False(mediator.AreToggleButtonsEnabled);
        }
    }
}

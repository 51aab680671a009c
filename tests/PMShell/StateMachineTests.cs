using System.Collections.Generic;
using Foundation;
using Foundation.Interfaces;
using MVVMFramework;
using Xunit;

namespace Tests.PMShell
{
    public class StateMachineTests
    {
        class Listener : IHandleModeChanged<IModeEnteredMessage>, IHandleModeChanged<IModeChangedMessage>
        {
            public readonly List<string> Heard = new List<string>();
            public void Handle(IModeEnteredMessage message) { Heard.Add("entered " + message.CallingMode + " after " + string.Join(",", message.ModesLeft)); }
            public void Handle(IModeChangedMessage message) { Heard.Add(message.GetType().Name.Replace("Message", "") + " " + message.CallingMode); }
        }

        [Fact]
        public void ChangingModeLeavesTheOldBranchAndEntersTheNewOneAndTellsTheirSubscribers()
        {
            var machine = new StateMachine();
            machine.StartNewTree(PMOnlineControl.PMRunShow);
            machine.AppendToTree(PMMeasurementShow.Measurement, PMOnlineControl.PMRunShow);
            machine.AppendToTree(PMMeasurementShow.Magnitude, PMMeasurementShow.Measurement);
            machine.AppendToTree(PMMeasurementShow.Phase, PMMeasurementShow.Measurement);
            machine.StartNewTree(Online.Go);                      // a tree of its own, not touched below

            var listener = new Listener();
            machine.Subscribe(listener, PMMeasurementShow.Magnitude);
            machine.Subscribe(listener, PMMeasurementShow.Phase);

            machine.ChangeMode(PMMeasurementShow.Magnitude);
            Assert.True(machine.IsInMode(PMMeasurementShow.Measurement) && machine.IsInMode(PMMeasurementShow.Magnitude));
            Assert.True(machine.IsInMode(Online.Go));
            listener.Heard.Clear();

            machine.ChangeMode(PMMeasurementShow.Phase);           // siblings: one leaves, the other enters
            Assert.False(machine.IsInMode(PMMeasurementShow.Magnitude));
            Assert.True(machine.IsInMode(PMMeasurementShow.Measurement));
            Assert.Equal(new[] { "ModeLeaving Magnitude", "ModeEntering Phase", "ModeLeft Magnitude",
                "entered Phase after Magnitude", "ModeEntered Phase" }, listener.Heard);

            listener.Heard.Clear();
            machine.ChangeMode(PMMeasurementShow.Phase);           // already there: nobody is told
            machine.Unsubscribe(listener, PMMeasurementShow.Phase);
            machine.ChangeMode(PMOnlineControl.PMRunShow);
            Assert.Empty(listener.Heard);
            Assert.False(machine.IsInMode(PMMeasurementShow.Measurement));
        }
    }
}

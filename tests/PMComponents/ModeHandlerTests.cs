using System;
using System.Collections.Generic;
using Foundation;
using Foundation.Interfaces;
using Moq;
using Xunit;

namespace Tests.PMComponents
{
    // Next/previous mode on the venue: the handlers are chained in workflow order; the walk passes
    // handlers until the active mode, then runs the first neighbour whose condition holds.
    public class ModeHandlerTests
    {
        [Fact]
        public void NextRunsTheStepAfterTheActiveModeAndPreviousTheStepBefore()
        {
            var type = typeof(Venue.ViewModels.GoOnlineAlertViewModel).Assembly.GetType("Venue.ModeTransition.ModeHandler");
            var state = new Mock<IStateMachine>();
            state.Setup(s => s.IsInMode(It.IsAny<Enum>())).Returns<Enum>(m => m.Equals(PMOfflineDesign.AddOrRemoveSpeakers));
            var ran = new List<Enum>();
            var modes = new Enum[] { PMOfflineDesign.ImportDesignRoom, PMOfflineDesign.SelectArrayLocationAndCount, PMOfflineDesign.AddOrRemoveSpeakers,
                                     PMOfflineDesign.AddOrRemoveAmplifiers, PMOfflineDesign.SetArrayTuningAngles };
            var handlers = new List<object>();
            foreach (var m in modes)
            {
                var mode = m;
                // AddOrRemoveAmplifiers cannot run now, so Next skips on to the tuning step
                Func<bool> can = () => !mode.Equals(PMOfflineDesign.AddOrRemoveAmplifiers);
                // no ribbon tab: the composer (a WPF ribbon) is not touched under Mono
                handlers.Add(Activator.CreateInstance(type, state.Object, null, mode, can, (Action)(() => ran.Add(mode)), null));
            }
            for (var i = 0; i < handlers.Count; i++)
                type.GetMethod("AddAssociation").Invoke(handlers[i], new[] { i > 0 ? handlers[i - 1] : null, i + 1 < handlers.Count ? handlers[i + 1] : null });
            Action<object, ModeTransitionType> handle = (h, t) => type.GetMethod("Handle").Invoke(h, new object[] { t });

            handle(handlers[0], ModeTransitionType.Next);
            Assert.Equal(new Enum[] { PMOfflineDesign.SetArrayTuningAngles }, ran);

            ran.Clear();
            handle(handlers[handlers.Count - 1], ModeTransitionType.Previous);
            Assert.Equal(new Enum[] { PMOfflineDesign.SelectArrayLocationAndCount }, ran);
        }
    }
}

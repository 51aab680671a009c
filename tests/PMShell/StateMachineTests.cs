/*
 * Tests the StateMachine holding the program's mode trees, and the
 * ModeToScreenAssociationCollection that shows and hides screens through a mocked IWindowGovernor
 * as modes change. Each tree keeps its own active mode, so a change in one tree leaves the other
 * trees as they were. The listener turns each message into a short string, so the order of
 * notifications can be compared against a plain list. The last test checks that RevertToDefault
 * sends the trees back to their roots and keeps the modes and their screen associations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using ModeManager;
using Moq;
using MVVMFramework;
using PMShell;
using Xunit;

namespace Tests.PMShell
{
    // 044's StateMachine holding the mode trees as the bootstrapper's CreateModeTree builds them
    // (StateMachineBuilder), and the mode-to-screen associations showing a mode's panels.
    public class StateMachineTests
    {
        class Listener : IHandleModeChanged<IModeEnteredMessage>, IHandleModeChanged<IModeChangedMessage>
        {
            public readonly List<string> Heard = new List<string>();
            /// <summary>
            /// Entered messages list the modes that were left; a move from Magnitude to Phase reads
            /// entered Phase after Magnitude.
            /// </summary>
            public void Handle(IModeEnteredMessage message) { Heard.Add("entered " + message.CallingMode + " after " + string.Join(",", message.ModesLeft)); }
            /// <summary>
            /// Other messages are named by their type with Message removed, so a leaving message
            /// for Magnitude is recorded as ModeLeaving Magnitude.
            /// </summary>
            public void Handle(IModeChangedMessage message) { Heard.Add(message.GetType().Name.Replace("Message", "") + " " + message.CallingMode); }
        }

        // A mode enum of each tree, those under the workflow tree from its top down.
        private static readonly Type[] Trees = { typeof(PMOfflineDesign), typeof(PMOnlineControl), typeof(PMRunShow), typeof(PMSelectInputSources),
            typeof(PMMeasurementShow), typeof(PMModeFunctions), typeof(PMDeviceMode), typeof(PMShowSoloMode), typeof(PMSoloMode),
            typeof(PMMuteProtection), typeof(PMMeterType), typeof(PMShowACType), typeof(PMMeterKind), typeof(PMDelayType),
            typeof(PMRunShowMeterSubModeType), typeof(PMPrefMsrmt), typeof(PMMsrmtConnectionStatus) };

        private static StateMachine ProgramTrees()
        {
            var machine = new StateMachine();
            StateMachineBuilder.CreateModeTree(machine);
            return machine;
        }

        [Fact]
        public void ChangingModeLeavesTheOldBranchAndEntersTheNewOneAndTellsTheirSubscribers()
        {
            var machine = ProgramTrees();
            var listener = new Listener();
            machine.Subscribe(listener, PMMeasurementShow.Magnitude);
            machine.Subscribe(listener, PMMeasurementShow.Phase);

            machine.ChangeMode(PMMeasurementShow.Magnitude);
            // Entering a deep mode also makes the modes above it in its tree active, up to the
            // workflow tree.
            Assert.True(machine.IsInMode(PMOnlineControl.ShowMeasurement) && machine.IsInMode(PMPreShowWorkflow.AllowOnlineControl));
            Assert.True(machine.IsInMode(PMRootModeFunctions.Default));   // a tree of its own, not touched
            listener.Heard.Clear();

            machine.ChangeMode(PMMeasurementShow.Phase);           // siblings: one leaves, the other enters
            Assert.False(machine.IsInMode(PMMeasurementShow.Magnitude));
            // Order asserted: ModeLeaving and ModeEntering come first, then ModeLeft, then both
            // entered messages.
            Assert.Equal(new[] { "ModeLeaving Magnitude", "ModeEntering Phase", "ModeLeft Magnitude",
                "entered Phase after Magnitude", "ModeEntered Phase" }, listener.Heard);

            listener.Heard.Clear();
            machine.ChangeMode(PMMeasurementShow.Phase);           // already there: nobody is told
            // After this, the move to OnlineControl.Default reaches the listener not at all.
            machine.Unsubscribe(listener, PMMeasurementShow.Phase);
            machine.ChangeMode(PMOnlineControl.Default);
            Assert.Empty(listener.Heard);
            Assert.False(machine.IsInMode(PMOnlineControl.ShowMeasurement));
        }

        [Fact]
        public void EveryModeOfTheProgramsTreesCanBeEnteredAndShowsItsPanelsHidingThoseItLeaves()
        {
            var machine = ProgramTrees();
            // Modes are entered in the order of Trees, and each one must be current right after it
            // is entered.
            foreach (Type tree in Trees)
                foreach (Enum mode in Enum.GetValues(tree))
                {
                    machine.ChangeMode(mode);
                    Assert.True(machine.IsInMode(mode), mode.ToString());
                }

            var governor = new Mock<IWindowGovernor>();
            var screens = new ModeToScreenAssociationCollection(machine, governor.Object);
            IViewAware match = Mock.Of<IViewAware>(), online = Mock.Of<IViewAware>(), eq = Mock.Of<IViewAware>(), grouping = Mock.Of<IViewAware>();
            screens.AddAssociation(new Enum[] { PMOnlineControl.DeviceSelection }, match);
            // Two screens on one mode are both kept, in the order they were added, and both are
            // shown.
            screens.AddAssociation(new Enum[] { PMOnlineControl.DeviceSelection }, online);
            screens.AddAssociation(new Enum[] { PMModeFunctions.EQTuning }, eq);
            // A screen tied to two modes is shown on entering either one and is not hidden when
            // moving from one to the other.
            screens.AddAssociation(new Enum[] { PMOnlineControl.ModeSelection, PMMeasurementShow.Measurement }, new[] { grouping });

            machine.ChangeMode(PMOnlineControl.DeviceSelection);
            Assert.Equal(new[] { match, online }, screens.GetScreens(PMOnlineControl.DeviceSelection));
            governor.Verify(g => g.Show(match));
            governor.Verify(g => g.Show(online));
            machine.ChangeMode(PMModeFunctions.EQTuning);          // another tree: the online panels stay
            governor.Verify(g => g.Show(eq));
            // Nothing is hidden yet, because a change in another tree does not leave
            // DeviceSelection.
            governor.Verify(g => g.Hide(It.IsAny<object>()), Times.Never());

            machine.ChangeMode(PMMeasurementShow.Measurement);     // leaves device selection
            governor.Verify(g => g.Hide(match));
            governor.Verify(g => g.Hide(online));
            governor.Verify(g => g.Show(grouping));
            machine.ChangeMode(PMOnlineControl.ModeSelection);     // the grouping toolbox is in both
            governor.Verify(g => g.Hide(grouping), Times.Never());
            Assert.Empty(screens.GetScreens(PMOnlineControl.Idle));
        }

        [Fact]
        public void ANewVenueTakesEachTreeBackToItsRootHidingItsPanelsAndKeepsTheModesAndTheirPanels()
        {
            var machine = ProgramTrees();
            var governor = new Mock<IWindowGovernor>();
            var screens = new ModeToScreenAssociationCollection(machine, governor.Object);
            IViewAware online = Mock.Of<IViewAware>(), eq = Mock.Of<IViewAware>();
            screens.AddAssociation(new Enum[] { PMOnlineControl.DeviceSelection }, online);
            screens.AddAssociation(new Enum[] { PMModeFunctions.EQTuning }, eq);
            machine.ChangeMode(PMOnlineControl.DeviceSelection);
            machine.ChangeMode(PMModeFunctions.EQTuning);

            // PMVenueFileIO.ClearAllData (File New, Open) reverts the shell's cleanup list.
            new PMCleanupDependencies(Mock.Of<IRuleEngine>(), Mock.Of<ISupportSchedulerIO>(), Mock.Of<ICustomPanelGallery>(), Mock.Of<IMasterPanelGalleryViewModel>(),
                Mock.Of<IPropertiesGrid>(), machine, Mock.Of<IRouteAudioDeviceHelper>(), screens, Mock.Of<INavigationElement>(), new EnumToModeTranslator(),
                Mock.Of<ISpeakerTuningMediator>(), Mock.Of<IMuteMediator>()).RevertToDefault();
            // Reverting hides the screens of the modes it leaves, in both trees.
            governor.Verify(g => g.Hide(online));
            governor.Verify(g => g.Hide(eq));
            Assert.True(machine.IsInMode(PMRootWorkflow.Default) && machine.IsInMode(PMRootModeFunctions.Default));
            // Each tree falls back to its root, so the branches beneath the roots are no longer
            // active.
            Assert.False(machine.IsInMode(PMMainWorkflow.Default) || machine.IsInMode(PMModeFunctions.Default));

            foreach (Type tree in Trees)
            {
                // Entering the first value of each enum shows that every tree still accepts
                // changes after the revert.
                Enum mode = (Enum)Enum.GetValues(tree).GetValue(0);
                machine.ChangeMode(mode);
                Assert.True(machine.IsInMode(mode), mode.ToString());
            }
            machine.ChangeMode(PMOnlineControl.DeviceSelection);
            machine.ChangeMode(PMModeFunctions.EQTuning);
            // Each screen is shown exactly twice, once before the revert and once after, so the
            // associations survive it.
            governor.Verify(g => g.Show(online), Times.Exactly(2));
            governor.Verify(g => g.Show(eq), Times.Exactly(2));
        }
    }
}

/*
 * Checks that the frame resize handle shows only while the state machine is in Presentation mode
 * and its target is not locked. The mocked state machine reaches the decorator through a swapped
 * Caliburn IoC.GetInstance, which is restored in the finally block.
 */
using Caliburn.Micro;
using Controls.ViewModels;
using Foundation;
using Foundation.Interfaces;
using Moq;
using Xunit;

namespace Tests.PMShellA
{
    public class ResizeDecoratorTests
    {
        [Fact]
        public void FrameHandleShowsOnlyForAnUnlockedObjectInPresentationMode()
        {
            var stateMachine = new Mock<IStateMachine>();
            var old = IoC.GetInstance;
            IoC.GetInstance = (t, k) => t == typeof(IStateMachine) ? stateMachine.Object : null;
            try
            {
                var target = new Mock<IResizableObject>();
                var frame = new FrameResizeDecoratorViewModel<string>(target.Object, null, null, "frame", null);

                stateMachine.Setup(s => s.IsInMode(MainWorkflow.Presentation)).Returns(true);
                // In Presentation mode with an unlocked target, the handle shows.
                Assert.True(frame.IsVisible);
                target.SetupGet(t => t.IsLocked).Returns(true);
                // Locking the target hides the handle, even in Presentation mode.
                Assert.False(frame.IsVisible);
                target.SetupGet(t => t.IsLocked).Returns(false);
                stateMachine.Setup(s => s.IsInMode(MainWorkflow.Presentation)).Returns(false);
                // Unlocked again but out of Presentation mode, the handle stays hidden.
                Assert.False(frame.IsVisible);
            }
            finally
            {
                IoC.GetInstance = old;
            }
        }
    }
}

/*
 * Checks that a partition button can never be cut or copied, and is read-only except while the
 * state machine reports Offline.Disabled. Caliburn's IoC.GetInstance is swapped to hand out the
 * mocked state machine and is restored in the finally block.
 */
using Caliburn.Micro;
using Components;
using Foundation;
using Foundation.Interfaces;
using Moq;
using Xunit;

namespace Tests.PMShellA
{
    public class QSurfacePartitionButtonModelTests
    {
        [Fact]
        public void PartitionButtonIsEditableOnlyInOfflineDisabledModeAndNeverCopied()
        {
            var stateMachine = new Mock<IStateMachine>();
            var old = IoC.GetInstance;
            IoC.GetInstance = (t, k) => t == typeof(IStateMachine) ? stateMachine.Object : null;
            try
            {
                var button = new QSurfacePartitionButtonModel(10, default(SimpleObjects), null);
                Assert.False(button.CanCutAndCopy);
                Assert.True(button.IsReadonly);
                stateMachine.Setup(s => s.IsInMode(Offline.Disabled)).Returns(true);
                // IsReadonly changes after the mock is set up, so the mode is read on each get,
                // not cached.
                Assert.False(button.IsReadonly);
            }
            finally
            {
                IoC.GetInstance = old;
            }
        }
    }
}

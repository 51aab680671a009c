using System.Collections;
using System.Reflection;
using System.Threading;
using System.Windows.Threading;
using Utilities;
using Xunit;

namespace Tests.Utilities
{
    /// <summary>
    /// Mono's Dispatcher.BeginInvoke(Delegate, DispatcherPriority, object[]) throws
    /// NotImplementedException, so the posted call itself cannot run here; the queue that decides
    /// what is posted is read instead.
    /// </summary>
    public class QueuedDelegateInvokerTests
    {
        private class Sender : DispatcherObject
        {
        }

        private static int Queued(QueuedDelegateInvoker invoker) =>
            ((ICollection)typeof(QueuedDelegateInvoker).GetField("_thunkList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(invoker)).Count;

        [Fact]
        public void KeepsOneRequestPerDelegateSenderAndDataUntilATickTakesIt()
        {
            var invoker = QueuedDelegateInvoker.Instance;
            invoker.StopQueue();
            QueuedDelegateInvoker.QueuedDelegate refresh = data => { };
            var sender = new Sender();

            invoker.QueueDelegate(refresh, sender, "meter 1");
            invoker.QueueDelegate(refresh, sender, "meter 1");
            invoker.QueueDelegate(refresh, sender, "meter 1");
            invoker.QueueDelegate(refresh, sender, null);
            invoker.QueueDelegate(refresh, sender, null);
            Assert.Equal(2, Queued(invoker));

            // One request leaves per 50 ms tick.
            invoker.RestartQueue();
            Thread.Sleep(400);
            Assert.Equal(0, Queued(invoker));
        }
    }
}

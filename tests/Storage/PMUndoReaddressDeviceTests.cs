/*
 * Checks that the readdress command moves a venue node from address 5 to 9 in the shared node
 * collection, and that undoing it gives the node address 5 again. IoC answers every request with a
 * mock state machine. In finally, the collection manager's instance is destroyed and the old IoC
 * factory is put back.
 */
using Caliburn.Micro;
using Foundation.Interfaces;
using Moq;
using Storage;
using TELTANEX.VALRIBEX.Storage;
using Xunit;

namespace Tests.Storage
{
    public class PMUndoReaddressDeviceTests
    {
        [Fact]
        public void ReaddressMovesTheVenueDeviceAndUndoMovesItBack()
        {
            var old = IoC.GetInstance;
            IoC.GetInstance = (t, k) => new Mock<IStateMachine>().Object;
            NodeCollectionManager.CreateInstance();
            try
            {
                var node = new TestAmpNode(5, false, null, true);
                NodeCollectionManager.Instance.Add(node);
                var cmd = new PMUndoReaddressDevice(5, 9);

                Assert.True(cmd.Execute());
                Assert.Same(node, NodeCollectionManager.Instance.GetNodeByAddress(9));
                Assert.Null(NodeCollectionManager.Instance.GetNodeByAddress(5));
                Assert.True(cmd.Unexecute());
                Assert.Equal(5, node.Address);
            }
            finally
            {
                NodeCollectionManager.DestroyInstance();
                IoC.GetInstance = old;
            }
        }
    }
}

/*
 * Broadcasts a named command with its arguments to root nodes through one lazily created shared
 * bus.
 */
namespace TELTANEX.VALRIBEX.Storage
{
    internal class CommandBus
    {
        internal static CommandBus Instance 
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CommandBus();
                }
                return _instance;
            }
        }

        internal void SendCommand(ushort senderAddress, string senderClassName, string cmd, params object[] args)
        {
            foreach (Node node in NodeCollectionManager.Instance.RootNodeCollection)
            {
                // The sender's own address is skipped, so it never runs its own command, and each
                // other node must also accept the sender's class name.
                if (node.Address != senderAddress 
                    && node.AcceptsMessagesFrom(senderClassName))
                {
                    node.Execute(cmd, args);
                }
            }
        }

        private static CommandBus _instance;
    }
}

/*
 * A parameterless contract for loading, sending and receiving device synchronization.
 */
namespace NetworkSynchronization
{
    public interface ISynchronizeDevices
    {
        void Load();

        void Send();

        void Receive();
    }
}

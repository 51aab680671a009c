/*
 * Connection contract for finding a remote app by broadcast, selecting its endpoint, then opening,
 * sending ISAPIMsg requests over and closing that connection.
 */
using System.Net;

namespace Foundation.Interfaces
{
    public interface ISAPIConnectionManager : IConnectionManager
    {
        IPEndPoint SelectedSmaartApp { get; }
        void SetSmaartApp(IPEndPoint endPoint);
        void SendBroadcastMessage();
        void StartBrodcastResposeListener();
        void StopBroadcastResponseListener();

        bool OpenSmaartComm(IPAddress endPoint, int portNumber, int timeoutInterval);
        /// <summary>
        /// The command ID is passed separately from the message, which also exposes its own
        /// CommandID; forced defaults to false.
        /// </summary>
        bool SendSmaartRequest(int commandID, ISAPIMsg sapiMsg, bool forced = false);
        bool IsSmaartConnectionActive { get; }
        void CloseSmaartComm();
        
    }
}

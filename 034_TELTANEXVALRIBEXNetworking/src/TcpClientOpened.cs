namespace TELTANEX.VALRIBEX.Networking {
	using System.Net.Sockets;
	using System;
	using System.Net;
	using System.Threading;
	using System.Collections;
	using TELTANEX.VALRIBEX;

	/// <summary>Extends TcpClient with more functionality as
	/// needed by Networking. Adds a connection timeout and
	/// more diagnostic capability.
	/// </summary>
	public class TcpClientOpened : TcpClient {

		/// <summary>
		/// Shared across all instances. It lets CloseAllPendingConnections release every
		/// constructor that is still waiting to connect.
		/// </summary>
		public static ArrayList PendingOpenList = new ArrayList();
		public ManualResetEvent connectDone;
		public bool connectSuccess;
		private IPEndPoint ipRemote;
		private static int id = 0;
		private int ID;

		/// <summary>
		/// Hashing on a per-instance ID gives each client its own hash in PendingOpenList.
		/// </summary>
		public override int GetHashCode() {
			return ID;
		}
		
		/// <summary>
		/// Set failure and signal all pending open connections to complete
		/// </summary>
		public static void CloseAllPendingConnections() {
			lock(PendingOpenList) {
				foreach(TcpClientOpened tco in PendingOpenList) {
					// Marking failure before signalling makes each waiting constructor throw
					// instead of treating the wake-up as a connection.
					tco.connectSuccess = false;
					tco.connectDone.Set();
				}
			}
		}

		/// <summary>Opens a new connection to a network peer.
		/// Will timeout on connection; connectTimeout indicates how long to wait
		/// in milliseconds.
		/// </summary>
		public TcpClientOpened(string addr, int port, int connectTimeout) {
			ReceiveBufferSize = 20000;
			SendBufferSize = 20000;
			// The counter is not incremented atomically, so two clients built at the same moment
			// on different threads can end up with the same ID.
			ID = ++id;
			connectDone = new ManualResetEvent(false);
			// addr must be a literal IP address; host names are not resolved, and Parse throws on
			// them.
			IPAddress ipAddr = IPAddress.Parse(addr);
			ipRemote = new IPEndPoint(ipAddr, port);

			try {
				SendTimeout = connectTimeout;
				ReceiveTimeout = connectTimeout;
				lock(PendingOpenList) {
					PendingOpenList.Add(this);
				}
				// Connects asynchronously so the wait below can enforce connectTimeout, e.g. 5000
				// gives up after 5 s. Blocking mode is restored only after success.
				GetSocket().Blocking = false;
				GetSocket().BeginConnect(ipRemote, new AsyncCallback(ConnectCallback), this);
				// A timeout throws here, and the finally block still removes the client from
				// PendingOpenList.
				if(!connectDone.WaitOne(connectTimeout, false))
					throw new NetworkException(NetworkException.CODES.PHY_IO_ERROR);
				if(!connectSuccess) {
					EventLog.TeltaNexLog.Trace(3, "EndConnect failed on " + ipRemote.Address.ToString());
					throw new NetworkException(NetworkException.CODES.PHY_IO_ERROR);
				}
				GetSocket().Blocking = true;
					
			}
			catch (Exception e) {
				EventLog.TeltaNexLog.Trace(1, e, "TcpClientOpened failed on " + ipRemote.Address.ToString());
				throw new NetworkException(NetworkException.CODES.PHY_IO_ERROR);
			}
			finally {
				lock(PendingOpenList) {
					PendingOpenList.Remove(this);
				}
			}
		}

		/// <summary>create TCP socket from already opened socket</summary>
		/// <remarks>The port is not accurate since the port is on the remote
		/// end.</remarks>
		public TcpClientOpened(int port, Socket s) {
			ReceiveBufferSize = 20000;
			SendBufferSize = 20000;
			ID = ++id;
			// Takes over an already accepted socket; no connect attempt is made, and the port
			// argument is not used.
			this.Client = s;
			this.Active = true;
		}

		/// <summary>returns the raw Socket object</summary>
		public Socket GetSocket() {
			return Client;
		}

		/// <summary>returns the number of bytes available to be read from the socket</summary>
		public int GetBytesAvailable() {
			try {
				Socket s = Client;
				if (s.Connected == false) {
					EventLog.TeltaNexLog.Trace(4, "Socket not connected; returning 0");
					return 0;
				}
				// The return value of Poll is ignored; Available is what gives the count.
				s.Poll(0, SelectMode.SelectRead);
				return s.Available;
			}
			catch (Exception e) {
				EventLog.TeltaNexLog.Trace(1, e, "GetBytesAvailable");
				return 0;
			}
		}

		private static void ConnectCallback(IAsyncResult ar) {
			TcpClientOpened tco = (TcpClientOpened)ar.AsyncState;
			try	{
				// Runs on a callback thread. EndConnect surfaces the result, and both paths signal
				// connectDone so the waiting constructor wakes.
				tco.GetSocket().EndConnect(ar);
				tco.connectSuccess = true;
				tco.connectDone.Set();
			}
			catch (Exception e)	{
				EventLog.TeltaNexLog.Trace(1, e, "ConnectCallback failed on" + tco.ipRemote.Address.ToString());
				tco.connectSuccess = false;
				tco.connectDone.Set();
			}
		}
	}
}

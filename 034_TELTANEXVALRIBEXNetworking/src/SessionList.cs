using System;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Linq;


using Foundation;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Networking
{
	public class SessionList
	{
		/// <summary>
		/// Keyed by node ID, so each node has at most one session. Every access locks this
		/// dictionary, and each getter copies fields out inside the lock.
		/// </summary>
		private Dictionary<ushort, SessionItem> _sessionList = new Dictionary<ushort,SessionItem>();

		/// <summary>
		/// Gets the discovery information cached for a remote node.
		/// </summary>
		/// <param name="nodeID">The node's ID.</param>
		/// <param name="remoteDiscoFrame">Receives the discovery frame received from the remote node.</param>
		/// <param name="remoteNetInfo">Receives the network information of the remote node.</param>
		/// <param name="discoReceivedProtocol">Receives the protocol on which the discovery frame was received.</param>
		/// <returns>True if a session exists for the node.</returns>
		internal bool GetDiscoInfo(ushort nodeID, ref IQFRAME remoteDiscoFrame, ref INetInfo remoteNetInfo, ref Protocol discoReceivedProtocol)
		{
			// The ref arguments are left untouched when the node is unknown, so callers must check
			// the return value before using them.
			lock (_sessionList)
			{
				SessionItem session = null;
				if (!_sessionList.TryGetValue(nodeID, out session))
				{
					return false;
				}

				remoteDiscoFrame = session.RemoteDiscoFrame;
				remoteNetInfo = session.RemoteNetInfo;
				discoReceivedProtocol = session.DiscoReceivedProtocol;

				return true;
			}
		}

		/// <summary>
		/// Caches the discovery information received from a remote node, creating
		/// the session if it does not exist yet.
		/// </summary>
		/// <param name="nodeID">The node's ID.</param>
		/// <param name="remoteDiscoFrame">The discovery frame received from the remote node.</param>
		/// <param name="remoteNetInfo">The network information of the remote node.</param>
		/// <param name="discoReceivedProtocol">The protocol on which the discovery frame was received.</param>
		public void SetDiscoInfo(ushort nodeID, IQFRAME remoteDiscoFrame, INetInfo remoteNetInfo, Protocol discoReceivedProtocol)
		{
			lock (_sessionList)
			{
				SessionItem session = null;
				// An existing session keeps its session numbers, flag mask and route count; only
				// the discovery fields are replaced.
				if (_sessionList.TryGetValue(nodeID, out session))
				{
					session.RemoteDiscoFrame = remoteDiscoFrame;
					session.RemoteNetInfo = remoteNetInfo;
					session.DiscoReceivedProtocol = discoReceivedProtocol;
					return;
				}
				session = new SessionItem(nodeID, remoteDiscoFrame, remoteNetInfo, discoReceivedProtocol);
				_sessionList.Add(nodeID, session);
			}
		}

		/// <summary>
		/// Returns false and leaves the ref arguments untouched when the node has no session.
		/// </summary>
		public bool GetLastDiscoSent(ushort nodeID, ref DateTime lastDiscoSent, ref int discoSentCount)
		{
			lock (_sessionList)
			{
				SessionItem session = null;
				if (!_sessionList.TryGetValue(nodeID, out session))
				{
					return false;
				}

				lastDiscoSent = session.LastDiscoSent;
				discoSentCount = session.DiscoSentCount;
				
				return true;
			}
		}

		/// <summary>
		/// Has no effect for an unknown node; it does not create a session.
		/// </summary>
		public void SetLastDiscoSent(ushort nodeID, DateTime lastDiscoSent, int discoSentCount)
		{
			lock (_sessionList)
			{
				SessionItem session = null;
				if (_sessionList.TryGetValue(nodeID, out session))
				{
					session.LastDiscoSent = lastDiscoSent;
					// A count of -1 means increment the existing count rather than set it.
					if (discoSentCount == -1)
					{
						session.DiscoSentCount++;
						
					}
					else
					{
						session.DiscoSentCount = discoSentCount;
					}

					// The third unanswered discovery drops the session. For example, counts 0, 1
					// and 2 followed by one more increment reach 3 and remove it.
					if (session.DiscoSentCount >= 3)
					{
						// The lock on the dictionary is reentrant on the same thread, so this call
						// does not deadlock.
						RemoveSession(session.NodeID);
					}
				}
			}
		}

		/// <summary>
		/// Gets the local session number allocated for a Node.
		/// </summary>
		/// <param name="nodeID">The node's ID.</param>
		/// <param name="clearUnansweredKeepaliveCount">True to reset the count of unanswered keepalives.</param>
		/// <returns>The local session number, or 0 if the node is unknown.</returns>
		public ushort GetLocalSessionNo(ushort nodeID, bool clearUnansweredKeepaliveCount)
		{
			lock (_sessionList)
			{
				SessionItem session = null;
				if (!_sessionList.TryGetValue(nodeID, out session))
				{
					return 0;
				}

				if (clearUnansweredKeepaliveCount)
				{
					// Getting the session number can also count as an answer from the node, so it
					// resets the counter that SetLastDiscoSent uses to drop the session.
					ClearUnansweredKeepaliveCount(session);
				}

				return session.LocalSessionNo;
			}
		}

		/// <summary>
		/// Uses the same counter as discovery sends, so clearing it also delays the three-strike
		/// removal.
		/// </summary>
		private static void ClearUnansweredKeepaliveCount(SessionItem session)
		{
			session.DiscoSentCount = 0;
		}
		
		/// <summary>
		/// Caches the local session number allocated for a Node.
		/// </summary>
		/// <param name="nodeID">The node's ID.</param>
		/// <param name="localSessionNo">The local session number.</param>
		public void SetLocalSessionNo(ushort nodeID, ushort localSessionNo)
		{
			lock (_sessionList)
			{
				SessionItem session = null;
				if (_sessionList.TryGetValue(nodeID, out session))
				{
					session.LocalSessionNo = localSessionNo;
				}
			}
		}

		/// <summary>
		/// Gets the remote session number allocated for a Node.
		/// </summary>
		/// <param name="nodeID">The node's ID.</param>
		/// <returns>The remote session number, or 0 if the node is unknown.</returns>
		public ushort GetRemoteSessionNo(ushort nodeID)
		{
			lock (_sessionList)
			{
				SessionItem session = null;
				if (!_sessionList.TryGetValue(nodeID, out session))
				{
					return 0;
				}

				return session.RemoteSessionNo;
			}
		}

		/// <summary>
		/// Caches the remote session number allocated for a Node.
		/// </summary>
		/// <param name="nodeID">The node's ID.</param>
		/// <param name="remoteSessionNo">The remote session number.</param>
		public void SetRemoteSessionNo(ushort nodeID, ushort remoteSessionNo)
		{
			lock (_sessionList)
			{
				SessionItem session = null;
				if (_sessionList.TryGetValue(nodeID, out session))
				{
					session.RemoteSessionNo = remoteSessionNo;
				}
			}
		}

		/// <summary>
		/// Gets the remote flag mask cached for a Node.
		/// </summary>
		/// <param name="nodeID">The node's ID.</param>
		/// <returns>The remote flag mask, or 0 if the node is unknown.</returns>
		public ushort GetRemoteFlagMask(ushort nodeID)
		{
			lock (_sessionList)
			{
				SessionItem session = null;
				if (!_sessionList.TryGetValue(nodeID, out session))
				{
					return 0;
				}

				return session.RemoteFlagMask;
			}
		}

		/// <summary>
		/// Caches the remote flag mask for a Node.
		/// </summary>
		/// <param name="nodeID">The node's ID.</param>
		/// <param name="remoteFlagMask">The remote flag mask.</param>
		public void SetRemoteFlagMask(ushort nodeID, ushort remoteFlagMask)
		{
			lock (_sessionList)
			{
				SessionItem session = null;
				if (_sessionList.TryGetValue(nodeID, out session))
				{
					session.RemoteFlagMask = remoteFlagMask;
				}
			}
		}

		/// <summary>
		/// Deletes the session item from the table.
		/// </summary>
		/// <param name="nodeID">The nodeID entry to remove.</param>
		/// <returns>Returns true if successful.</returns>
		public bool RemoveSession(ushort nodeID)
		{
			lock (_sessionList)
			{
				return _sessionList.Remove(nodeID);
			}
		}

		/// <summary>
		/// Clears the table.
		/// </summary>
		internal void RemoveAllSessions()
		{
			lock (_sessionList)
			{
				_sessionList.Clear();
			}
		}

		/// <summary>
		/// Gets the number of routes registered with this node.
		/// </summary>
		/// <param name="nodeID">The node entry to get the count.</param>
		/// <returns>The count, or -1 if the node is unknown.</returns>
		public int GetNumberRoutesForSession(ushort nodeID)
		{
			lock (_sessionList)
			{
				SessionItem session = null;
				if (_sessionList.TryGetValue(nodeID, out session))
				{
					return session.NumberRoutes;
				}
			}

			return -1;
		}

		/// <summary>
		/// Increment the number of routes registered with this node.
		/// </summary>
		/// <param name="nodeID">The node entry to update the count.</param>
		/// <returns>True if the node is known.</returns>
		public bool IncNumberRoutesForSession(ushort nodeID)
		{
			lock (_sessionList)
			{
				SessionItem session = null;
				if (_sessionList.TryGetValue(nodeID, out session))
				{
					session.NumberRoutes++;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Decrement the number of routes registered with this node.
		/// </summary>
		/// <param name="nodeID">The node entry to update the count.</param>
		/// <returns>True if the node is known.</returns>
		public bool DecNumberRoutesForSession(ushort nodeID)
		{
			lock (_sessionList)
			{
				SessionItem session = null;
				if (_sessionList.TryGetValue(nodeID, out session))
				{
					session.NumberRoutes--;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Set the number of routes registered with this node.
		/// </summary>
		/// <param name="nodeID">The node entry to set the count.</param>
		/// <param name="numberRoutes">The number of routes.</param>
		/// <returns>True if the node is known.</returns>
		public bool SetNumberRoutesForSession(ushort nodeID, int numberRoutes)
		{
			lock (_sessionList)
			{
				SessionItem session = null;
				if (_sessionList.TryGetValue(nodeID, out session))
				{
					session.NumberRoutes = numberRoutes;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Increments the number of routes registered with this node.
		/// </summary>
		/// <param name="nodeID">The node entry to increment the count.</param>
		/// <param name="numberRoutes">The number of routes to add.</param>
		/// <returns>True if the node is known.</returns>
		public bool IncNumberRoutesForSession(ushort nodeID, int numberRoutes)
		{
			lock (_sessionList)
			{
				SessionItem session = null;
				if (_sessionList.TryGetValue(nodeID, out session))
				{
					session.NumberRoutes += numberRoutes;
					return true;
				}
			}

			return false;
		}
        
		/// <summary>
		/// Mutable per-node state. It is only reached through SessionList, which holds the
		/// dictionary lock around every access.
		/// </summary>
		private class SessionItem
		{
			private ushort _nodeID;
			private ushort _localSessionNo;
			private ushort _remoteSessionNo;
			private ushort _remoteFlagMask;
			private IQFRAME _remoteDiscoFrame;
			private INetInfo _remoteNetInfo;
			private int _discoSentCount;
			private Protocol _discoReceivedProtocol;
			private int _numberRoutes;

			/// <summary>
			/// MinValue makes a new session eligible for a keepalive at once.
			/// </summary>
			private DateTime _lastDiscoSent = DateTime.MinValue;

			internal SessionItem(ushort nodeID, IQFRAME remoteDiscoFrame, INetInfo remoteNetInfo, Protocol discoReceivedProtocol)
			{
				_nodeID = nodeID;
				_remoteDiscoFrame = remoteDiscoFrame;
				_remoteNetInfo = remoteNetInfo;
				_discoReceivedProtocol = discoReceivedProtocol;
			}

			public ushort NodeID
			{
				get
				{
					return _nodeID;
				}
			}

			internal ushort LocalSessionNo
			{
				get
				{
					return _localSessionNo;
				}
				set
				{
					_localSessionNo = value;
				}
			}

			internal ushort RemoteSessionNo
			{
				get
				{
					return _remoteSessionNo;
				}
				set
				{
					_remoteSessionNo = value;
				}
			}

			internal ushort RemoteFlagMask
			{
				get
				{
					return _remoteFlagMask;
				}
				set
				{
					_remoteFlagMask = value;
				}
			}

			internal IQFRAME RemoteDiscoFrame
			{
				get
				{
					return _remoteDiscoFrame;
				}
				set
				{
					_remoteDiscoFrame = value;
				}
			}

			internal INetInfo RemoteNetInfo
			{
				get
				{
					return _remoteNetInfo;
				}
				set
				{
					_remoteNetInfo = value;
				}
			}

			internal DateTime LastDiscoSent
			{
				get
				{
					return _lastDiscoSent;
				}
				set
				{
					_lastDiscoSent = value;
				}
			}

			internal int DiscoSentCount
			{
				get
				{
					return _discoSentCount;
				}
				set
				{
					_discoSentCount = value;
				}
			}

			internal Protocol DiscoReceivedProtocol
			{
				get
				{
					return _discoReceivedProtocol;
				}
				set
				{
					_discoReceivedProtocol = value;
				}
			}

			internal int NumberRoutes
			{
				get
				{
					return _numberRoutes;
				}
				set
				{
					_numberRoutes = value;
				}
			}
		}

		/// <summary>
		/// Lists nodes whose discovery arrived on this exact protocol instance, which have no
		/// routes and where no discovery was sent in the last 10 seconds. The caller is expected to
		/// send keepalives to them.
		/// </summary>
		internal List<ushort> GetKeepaliveList(Protocol prot)
		{
			// Taken once before the loop so every session is compared against the same moment.
			DateTime now = DateTime.Now;
			List<ushort> nodesList = new List<ushort>();

			lock (_sessionList)
			{
				foreach (SessionItem session in _sessionList.Values)
				{
					// Uses reference identity, so an equal but separate Protocol object does not
					// match.
					if (ReferenceEquals(session.DiscoReceivedProtocol, prot) && session.NumberRoutes == 0)
					{
						if (session.LastDiscoSent.AddSeconds(10.0d) < now)
						{
							nodesList.Add(session.NodeID);
						}
					}
				}
			}

			return nodesList;
		}
	}
}

/*
 * Builds NodeBot objects from venue nodes, announces each one online through a DeviceProtocol, and
 * hands every message received by IQMessaging to the NodeBot whose device address matches the
 * destination, or to several bots for broadcasts. The constructor opens one router connection
 * bound to that protocol and wires all messaging, router and protocol events. StartNetworking then
 * parses the IP addresses, starts messaging, opens one app connection per address and starts a 50
 * ms timer that drives each bot's state machine; StopNetworking undoes these steps.
 * VenueFileLoaded has to fill the bot collection first, because StartNetworking refuses to run
 * with no bots. With route sharing, the first bot in sorted order is offered on non-loopback
 * connections and the remaining bots on loopback. The DPDA helpers group DPDA bots into containers
 * of DPDAContainerSize and send MAC address tables down each container in position order.
 */
using System;
using System.Collections;
using System.Security;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using System.Threading;
using System.Security.Principal;

using System.Collections.Generic;
using System.Linq;

using TELTANEX.VALRIBEX.Networking;
using TELTANEX.VALRIBEX.Storage;
using Foundation;
using Foundation.Interfaces;
using EventLog;
using HiQnetListener;
using Utilities;
using Node = TELTANEX.VALRIBEX.Storage.Node;


namespace LoadSimApp
{
	/// <summary>
	/// Summary description for LoadSim.
	/// </summary>
	public class LoadSim : IDisposable
	{
		/// <summary>
		/// Sets up everything except networking. The bot timer is created but not started, and the
		/// single router connection opened here is where the DeviceProtocol records node costs.
		/// _gui goes to the Router and is also used later by handlers for GUI updates, so it is
		/// expected to be non-null.
		/// </summary>
		public LoadSim( LoadSimForm gui, int meterSubscriptionRate )
		{
			this._gui = gui;
			this._meterSubscriptionRate = meterSubscriptionRate;
			// The period is 50 ms. The timer stays stopped until StartNetworking sets
			// _nodeBotDriverRunning and starts it.
			this._nodeBotDriver = new System.Timers.Timer( 50 );
			this._nodeBotDriver.Elapsed += new System.Timers.ElapsedEventHandler( _botDriver_Elapsed );
			this._router = new Router( this._gui );

			this._deviceProtocol = new DeviceProtocol();
			// Every change to this connection's NodeCostItemList takes the same _Connections lock:
			// this setup does, and so do the ConnectionActive and ConnectionInactive handlers.
			// That keeps them from interleaving on the list.
			lock ( this._router._Connections )
			{
				int connectionNum = this._router.OpenConnection();
				// OpenConnection returns an index into _Connections. The item at that index is
				// kept in _ci for the life of this object, and its NodeCostItemList is the list
				// the GUI connection is built from.
				this._ci = (ConnectionItem)this._router._Connections[connectionNum];
				this._ci._Protocol = this._deviceProtocol;
				this._guiConnection = this._deviceProtocol.CreateGUIConnection( this._ci.NodeCostItemList );
				// The GUI connection takes the same number as the router connection it was created
				// for.
				this._guiConnection.ID = connectionNum;
			}
			this._deviceProtocol.ConnectionActive		+= new DeviceProtocol.ConnectionActiveHandler(_deviceProtocol_ConnectionActive);
			this._deviceProtocol.ConnectionInactive		+= new DeviceProtocol.ConnectionInactiveHandler(_deviceProtocol_ConnectionInactive);
			this._deviceProtocol.DuplicateConnectionDetected += new Protocol.DuplicateConnectionDetectedHandler(_deviceProtocol_DuplicateConnectionDetected);

			//point to collection manager, so there is only one messaging
			//handler and subscription handler.
			this._messaging = new IQMessaging( null, this._guiConnection );
            // This is a static assignment, so the messaging of the most recently constructed
            // LoadSim is the one stored there.
            NodeCollectionManager.AltMessaging = _messaging;

			//hook up for IQMessaging events
			this._messaging.ReceiveReset			    += new IQMessaging.ReceiveResetHandler( _messaging_ReceiveReset );
			this._messaging.ReceiveSetAddress		    += new IQMessaging.ReceiveSetAddressHandler( _messaging_ReceiveSetAddress );
			this._messaging.ReceiveLocate			    += new IQMessaging.ReceiveLocateHandler( _messaging_ReceiveLocate );
			this._messaging.ReceiveHelloQuery		    += new Foundation.Interfaces.ReceiveHelloHandler( _messaging_ReceiveHelloQuery );
			this._messaging.ReceiveHelloInfo		    += new Foundation.Interfaces.ReceiveHelloHandler( _messaging_ReceiveHelloInfo );
			this._messaging.ReceiveHelloError		    += new Foundation.Interfaces.ReceiveHelloHandler( _messaging_ReceiveHelloError );
			this._messaging.ReceiveGetAttributes	    += new Foundation.Interfaces.ReceiveGetAttributesHandler( _messaging_ReceiveGetAttributes );
			this._messaging.ReceiveGetAttributesInfo    += new Foundation.Interfaces.ReceiveGetAttributesInfoHandler( _messaging_ReceiveGetAttributesInfo );
			this._messaging.ReceiveGetNetworkInfoRequest	+= new Foundation.Interfaces.ReceiveGetNetworkInfoRequestHandler( _messaging_ReceiveGetNetworkInfoRequest );
			this._messaging.ReceiveGoodbye							+= new Foundation.Interfaces.ReceiveGoodbyeHandler( _messaging_ReceiveGoodbye );
			this._messaging.ReceiveSetAttributes	    += new IQMessaging.ReceiveSetAttributesHandler( _messaging_ReceiveSetAttributes );
			this._messaging.ReceiveDisco			    += new Foundation.Interfaces.ReceiveDiscoHandler( _messaging_ReceiveDisco);
			this._messaging.ReceiveMultiObjectSvSet	+= new Foundation.Interfaces.ReceiveMultiObjectSvSetHandler( _messaging_ReceiveMultiObjectSvSet );
			this._messaging.ReceiveMultiSvGetAttributes	+= new IQMessaging.ReceiveMultiSvGetAttributesHandler( _messaging_ReceiveMultiSvGetAttributes );
			this._messaging.ReceiveGetVenueTable		+= new IQMessaging.ReceiveGetVenueTableHandler( _messaging_ReceiveGetVenueTable );
			this._messaging.ReceiveMultiSvSet		    += new IQMessaging.ReceiveMultiSvSetHandler( _messaging_ReceiveMultiSvSet );
			this._messaging.ReceiveMultiSvGet		    += new IQMessaging.ReceiveMultiSvGetHandler( _messaging_ReceiveMultiSvGet );
			this._messaging.ReceiveSvSubscription		+= new IQMessaging.ReceiveSvSubscriptionHandler( _messaging_ReceiveSvSubscribeAll );
			this._messaging.ReceiveMultiSvSubscribe		+= new IQMessaging.ReceiveMultiSvSubscribeHandler( _messaging_ReceiveMultiSvSubscribe );
			this._messaging.ReceiveMultiSvUnsubscribe	+= new IQMessaging.ReceiveMultiSvUnsubscribeHandler( _messaging_ReceiveMultiSvUnsubscribe );
			this._messaging.ReceiveSvUnsubscribeAll		+= new IQMessaging.ReceiveSvUnsubscribeAllHandler( _messaging_ReceiveSvUnsubscribeAll );

			//hook up for Router events
			this._router.NetworkConnectionActive  +=new TELTANEX.VALRIBEX.Networking.Router.NetworkConnectionActiveHandler(this._router_NetworkConnectionActive);
			this._router.NetworkConnectionInactive+=new TELTANEX.VALRIBEX.Networking.Router.NetworkConnectionInactiveHandler(this._router_NetworkConnectionInactive);
			this._router.NetworkNodeAddressChanged+=new TELTANEX.VALRIBEX.Networking.Router.NetworkNodeAddressChangedHandler( this._router_NetworkNodeAddressChanged );
			this._router.NetworkNodeAddressConflict+=new TELTANEX.VALRIBEX.Networking.Router.NetworkNodeAddressConflictHandler(this._router_NetworkNodeAddressConflict);
		}
		private IQMessaging _messaging=null;
		private Router _router=null;

		/// <summary>
		/// Set on the first Dispose call. A later call, or the finalizer after an explicit Dispose,
		/// then returns at once.
		/// </summary>
		private Boolean _alreadyDisposed=false;
		private LoadSimForm _gui=null;
		private ConnectionItem _ci=null;
		private DeviceProtocol _deviceProtocol=null;
		private Router.GUIConnection _guiConnection=null;
		/// <summary>
		/// Bots are keyed by serial number. Lookups by node address scan every entry.
		/// </summary>
		private NodeBotCollection _nodeBots = new NodeBotCollection();

		/// <summary>
		/// Set as soon as messaging has started in StartNetworking, and cleared only at the end of
		/// a StopNetworking run that did not throw.
		/// </summary>
		private bool _networkingStarted = false;
		/// <summary>
		/// true, if StartNetworking() called and StopNetworking() not yet called.
		/// </summary>
		public bool NetworkingStarted { get { return this._networkingStarted; } }
		public delegate void NetworkingStoppedHandler();
		public event NetworkingStoppedHandler NetworkingStopped;

		/// <summary>
		/// Also forced to true whenever _bridging is set, so bridging always uses the route-sharing
		/// split of bots across connections.
		/// </summary>
		private bool _routeSharing = false;
		private bool _bridging = false;
		/// <summary>
		/// Passed as the first argument of IQMessaging.Start. The constructor argument replaces
		/// this default of 50.
		/// </summary>
		private int _meterSubscriptionRate = 50;	//meter subscription rate (milliseconds)
		public int MeterSubscriptionRate{ get { return this._meterSubscriptionRate; } }
		/// <summary>
		/// Addresses parsed by the last StartNetworking call that supplied any. A later call with a
		/// null or empty list reuses them.
		/// </summary>
		private IPAddress[] _ipAddressList = null;
		private System.Timers.Timer _nodeBotDriver = null;
		/// <summary>
		/// Read and written only under the lock on _nodeBotDriver. When it is false, an Elapsed
		/// pass that is already running finishes but does not restart the timer.
		/// </summary>
		private bool _nodeBotDriverRunning = false;

		#region event handlers
		/// <summary>
		/// This handler and the others below that take a Dest forward the message to the bot whose
		/// device address equals Dest.node. GetNodeBot returns null both for unknown nodes and for
		/// the broadcast address, so such messages are dropped in these handlers.
		/// </summary>
		private void _messaging_ReceiveSvUnsubscribeAll( IQNetAddress Address, byte Type, IQNetAddress Dest, IQNetAddress Src, ushort Flags )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( Dest.node );
			if (nodeBot != null)
			{
				nodeBot.ReceiveSvUnsubscribeAll(Address, Type, Dest, Src, Flags);
			}
		}

		private void _messaging_ReceiveMultiSvUnsubscribe( IQNetAddress Address, ushort[] SubscriptionList, IQNetAddress Dest, IQNetAddress Src, ushort Flags )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( Dest.node );
			if (nodeBot != null)
			{
				nodeBot._messaging_ReceiveMultiSvUnsubscribe(Address, SubscriptionList, Dest, Src, Flags);
			}
		}

		private void _messaging_ReceiveMultiSvSubscribe( SUBSCRIBE_DATA[] List, IQNetAddress Dest, IQNetAddress Src, ushort Flags )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( Dest.node );
			if (nodeBot != null)
			{
				nodeBot._messaging_ReceiveMultiSvSubscribe( List, Dest, Src, Flags );
			}
		}

		private void _messaging_ReceiveSvSubscribeAll( IQNetAddress Address, byte Type, ushort Rate, ushort SubFlags, IQNetAddress Dest, IQNetAddress Src, ushort Flags )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( Dest.node );
			if (nodeBot != null)
			{
				nodeBot.ReceiveSvSubscribeAll( Address, Type, Rate, SubFlags, Dest, Src, Flags );
			}
		}

		private void _messaging_ReceiveMultiSvSet( SV_DATA_VAL[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( Dest.node );
			if (nodeBot != null)
			{
				nodeBot.ReceiveMultiSvSet( SVs, Dest, Src, Flags );
			}
		}

		private void _messaging_ReceiveMultiSvGet( ushort[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( Dest.node );
			if (nodeBot != null)
			{
				nodeBot.ReceiveMultiSvGet( SVs, Dest, Src, Flags );
			}
		}

		/// <summary>
		/// Only the bot at Dest.node is asked for its venue table; a broadcast destination reaches
		/// no bot here.
		/// </summary>
		private void _messaging_ReceiveGetVenueTable( IQNetAddress Dest, IQNetAddress Src, ushort Flags )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( Dest.node );
			if (nodeBot != null)
			{
				nodeBot.ReceiveGetVenueTable(Dest, Src, Flags);
			}
		}

		private void _messaging_ReceiveMultiSvGetAttributes( MULTI_ATTRIB_LIST_DATA[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( Dest.node );
			if (nodeBot != null)
			{
				nodeBot.ReceiveMultiSvGetAttributes(Attributes, Dest, Src, Flags);
			}
		}

		private void _messaging_ReceiveMultiObjectSvSet( OBJ_SV_LIST[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( Dest.node );
			if (nodeBot != null)
			{
				nodeBot.ReceiveMultiObjectSvSet(SVs, Dest, Src, Flags);
			}
		}

		// nodeBot timers are notoriously sloppy, so use this one instead
		// with a short period and let it decide for each nodeBot whether
		// any state machine actions are called for
		private void _botDriver_Elapsed( object sender, System.Timers.ElapsedEventArgs args )
		{
			// The timer is stopped before the pass so that a slow pass cannot overlap the next
			// tick: System.Timers.Timer raises Elapsed on pool threads while it runs.
			lock ( this._nodeBotDriver )
			{
				this._nodeBotDriver.Stop();
			}
			try
			{
				// One timestamp serves the whole pass, so every bot judges its own timing against
				// the same instant.
				DateTime nowTime = DateTime.Now;
				// A snapshot array, so bots added or cleared while the pass runs do not disturb
				// the loop.
				NodeBot[] bots = _nodeBots.GetList();
				foreach (NodeBot nodeBot in bots)
				{
					nodeBot.DoStateMachine(nowTime);
				}
			}
			catch (Exception e)
			{
				// An exception from one bot ends the pass for the bots after it in the snapshot.
				// They run again on the next tick.
				TeltaNexLog.Log(0, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "nodeBot.DoStateMachine()", e.ToString());
			}
			// Restarting always happens while the driver is running, even after a failed pass. Otherwise one exception would
			// halt every bot's state machine for good.
			lock (this._nodeBotDriver)
			{
				try
				{
					// This is false after StopNetworking, so a pass that was in progress when
					// networking stopped leaves the timer stopped.
					if ( this._nodeBotDriverRunning )
						this._nodeBotDriver.Start();
				}
				catch (Exception e)
				{
					TeltaNexLog.Log(0, logType.Error, logCategory.ConfigError, logPriority.Fatal, DateTime.Now, "_nodeBotDriver.Start()", e.ToString());
				}
			}
		}


		void _messaging_ReceiveDisco(ushort Node, byte Cost, GUID_BLOCK_TYPE Guid, uint MaxMessageSize, byte gNetworkID, IQNetAddress Dest, IQNetAddress Src, ushort Flags, INetInfo netInfo)
		{
			//Only accept disco messages for other bots (aka Firmware updates) firmware updates are done via disco messages
			NodeBot nodeBot = this._nodeBots.GetNodeBot(Dest.node);
			if( nodeBot != null )
			{
				nodeBot.ReceiveDisco(Node, Cost, Guid, MaxMessageSize, gNetworkID, Dest, Src, Flags, netInfo);
			}
			return;
		}

		private void _messaging_ReceiveSetAttributes( ATTRIB_DATA[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( Dest.node );
			if (nodeBot != null)
			{
				nodeBot.ReceiveSetAttributes(Attributes, Dest, Src, Flags);
			}
		}

		private void _messaging_ReceiveGoodbye( IQNetAddress Dest, IQNetAddress Src, ushort Flags )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( Dest.node );
			if (nodeBot != null)
			{
				// The bot is chosen by Dest, but only the sender address and the flags are passed
				// on to it.
				nodeBot.ReceiveGoodbye(Src, Flags);
			}
		}

		private void _messaging_ReceiveGetNetworkInfoRequest( GUID_BLOCK_TYPE Guid, IQNetAddress Dest, IQNetAddress Src, ushort Flags )
		{
			// A broadcast request goes to every bot in turn. Otherwise only the bot at Dest.node
			// receives it.
			if (Dest.node == SockConst.BROADCAST_NODEADDR) //brdcst asking for guid
			{
				foreach( NodeBot nodeBot in this._nodeBots.GetList() )
				{
					nodeBot.ReceiveGetNetworkInfoRequest( Guid, Dest, Src, Flags );
				}
				return;
			}
			NodeBot node = this._nodeBots.GetNodeBot( Dest.node );
			if (node != null)
			{
				node.ReceiveGetNetworkInfoRequest(Guid, Dest, Src, Flags);
			}
		}

		private void _messaging_ReceiveGetAttributesInfo( ATTRIB_DATA[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags )
		{
			//should only get these events from device managers
			if( Src.vd != 0 || Src.obj != 0 )
				return;

			//ignore responses from nodebots we know about
			if ( this._nodeBots.GetNodeBot( Src.node ) != null )
				return;

			if( Attributes == null )
			{
				TeltaNexLog.Log(Src.node, logType.Error, logCategory.ConfigError, logPriority.Fatal, DateTime.Now, "_messaging_ReceiveGetAttributesInfo", "Payload.Attributes is null.");
				return;
			}

			// An exception from the GUI callbacks stops processing of the remaining attributes and
			// is logged under node 0 instead of the sender's node.
			try
			{
				foreach ( ATTRIB_DATA data_blk in Attributes )
				{
					switch( (eNmAttributes)data_blk.ID )
					{
						case eNmAttributes.NMATTR_ID_CLASS_NAME:
							// Val is cast with as, so a value that is not a string reaches the GUI
							// as null. Attribute IDs other than class name and object name are
							// ignored.
							this._gui.ClassNameChanged( Src.node, data_blk.Val as string );
							break;
						case eNmAttributes.NMATTR_ID_OBJ_NAME:
							this._gui.NameChanged( Src.node, data_blk.Val as string );
							break;
					}
				}
			}
			catch( Exception e )
			{
				TeltaNexLog.Log(0, logType.Error, logCategory.ConfigError, logPriority.Fatal, DateTime.Now, "_messaging_ReceiveGetAttributesInfo", e.ToString());
			}
		}

		private void _messaging_ReceiveGetAttributes( ushort[] Attributes, IQNetAddress Dest, IQNetAddress Src, ushort Flags )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( Dest.node );
			if (nodeBot != null)
			{
				nodeBot.ReceiveGetAttributes(Attributes, Dest, Src, Flags);
			}
		}

		private void _messaging_ReceiveHelloError( IQNetAddress dest, IQNetAddress src, ushort flags, ushort sessionNo, ushort flagMask )
		{
			// Hello error and Hello info messages are only logged; they never reach a bot.
			TeltaNexLog.Log(src.node, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "_messaging_ReceiveHelloError", "Received a Hello(E)." );
		}

		private void _messaging_ReceiveHelloInfo( IQNetAddress dest, IQNetAddress src, ushort flags, ushort sessionNo, ushort flagMask )
		{
			TeltaNexLog.Log(src.node, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "_messaging_ReceiveHelloInfo", "Received a Hello(I).");
		}

		private void _messaging_ReceiveHelloQuery( IQNetAddress dest, IQNetAddress src, ushort flags, ushort sessionNo, ushort flagMask )
		{
			// The queried bot, if there is one, answers first. The attribute request below follows
			// whether or not a bot matched.
			NodeBot node = this._nodeBots.GetNodeBot( dest.node );
			if( node != null )
			{
				node.ReceiveHelloQuery(dest, src, flags, sessionNo, flagMask);
			}
			// request name/checksum from other nodes and device managers
			// send this regardless of v1 or v2 hellos
			ushort[] attribs = { (ushort)eNmAttributes.NMATTR_ID_CLASS_NAME, (ushort)eNmAttributes.NMATTR_ID_OBJ_NAME,
								 (ushort)eNmAttributes.NMATTR_ID_VENUE_CHECKSUM, (ushort)eNmAttributes.NMATTR_ID_VENUE_VERSION,
								 (ushort)eNmAttributes.NMATTR_ID_MAX_MSG_SIZE_INBOUND, (ushort)eNmAttributes.NMATTR_ID_SHORT_NAME,
								 (ushort)eNmAttributes.NMATTR_ID_VENUE_KEY};
			// A guaranteed request for the seven attributes above, with src and dest in swapped
			// positions. Of the replies, only class name and object name are used, by
			// _messaging_ReceiveGetAttributesInfo.
			this._messaging.SendGetAttributes(attribs,
				src, dest, FLAGS.IQMSGFLAG_GUARANTEED );
		}

		private void _messaging_ReceiveLocate( ushort Time, GUID_BLOCK_TYPE Guid, IQNetAddress Dest, IQNetAddress Src, ushort Flags )
		{
			ATTRIB_DATA[] attritbuteList = new ATTRIB_DATA[1];
			// The locate request becomes a set of the locate attribute: 0 when Time is 0 and 8 for
			// any other time. For example, Time 30 gives 8 and Time 0 gives 0.
			attritbuteList[0] = new ATTRIB_DATA(eNmAttributes.NMATTR_ID_LOCATE_ON_OFF,
				eSvValueTypes.SVTYPE_UINT32, (uint)(Time == 0 ? 0 : 8));

			// A unicast locate goes to the bot at Dest.node. If no bot is at that address, nothing
			// happens and the broadcast search is not tried.
			if( Dest.node != SockConst.BROADCAST_NODEADDR )
			{
				NodeBot node = this._nodeBots.GetNodeBot( Dest.node );
				if (node != null)
				{
					node.ReceiveSetAttributes(attritbuteList, Dest, Src, Flags);
					return;
				}
			}
			else
			{
				// For a broadcast, the Guid selects the target. Only the first bot whose serial
				// number matches gets the attribute set.
				foreach( NodeBot nodeBot in this._nodeBots.GetList() )
				{
					if ( Guid.Equals(new GUID_BLOCK_TYPE(nodeBot.SerialNumber)))
					{
						nodeBot.ReceiveSetAttributes(attritbuteList, Dest, Src, Flags);
						return ;
					}
				}
			}
		}

		private void _messaging_ReceiveSetAddress(byte[] SerialNumber, ushort NodeAddress, byte NetworkID, INetInfo NetInfo,
																							IQNetAddress Dest, IQNetAddress Src, ushort Flags)
		{
			// The serial number in the request identifies which bot is being readdressed.
			GUID_BLOCK_TYPE targetGuid = new GUID_BLOCK_TYPE(SerialNumber);

			// A bot with a different serial number already holding NodeAddress blocks the change:
			// it is logged and nothing is applied. Reassigning a bot its own current address
			// passes this check.
			foreach( NodeBot nodeBot2 in this._nodeBots.GetList()  )
			{
				if ( NodeAddress == nodeBot2.Device.Address && !targetGuid.Equals(new GUID_BLOCK_TYPE(nodeBot2.SerialNumber)))
				{
					TeltaNexLog.Log(NodeAddress, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "_messaging_ReceiveSetAddress", "Another NodeBot already has this node ID.");
					return;
				}
			}

			NodeBot nodeBot = this._nodeBots.GetNodeBot( targetGuid );
			if (nodeBot != null && targetGuid.Equals(new GUID_BLOCK_TYPE(nodeBot.SerialNumber)))
			{
				nodeBot.ReceiveSetAddress(SerialNumber, NodeAddress, NetworkID, NetInfo, Dest, Src, Flags);
				// After the bot handles the request, the bot is announced online again, using its
				// device address and its node manager's serial number.
				this._deviceProtocol.DeviceOnline( nodeBot.Device.Address, new GUID_BLOCK_TYPE( nodeBot.Device.NodeManager.SerialNumber ), 1, (uint)nodeBot.MaxMessageSize );
			}
		}

		private void _messaging_ReceiveReset(GUID_BLOCK_TYPE Guid, IQNetAddress Dest, IQNetAddress Src, ushort Flags)
		{
			// Same routing as locate: a unicast reset goes to the bot at Dest.node, and a
			// broadcast reset goes only to the first bot whose serial number equals Guid.
			if( Dest.node != SockConst.BROADCAST_NODEADDR )
			{
				NodeBot node = this._nodeBots.GetNodeBot( Dest.node );
				if (node != null)
				{
					node.ReceiveReset(Guid, Dest, Src, Flags);
					return;
				}
			}
			else
			{
				foreach( NodeBot nodeBot in this._nodeBots.GetList() )
				{
					if ( Guid.Equals(new GUID_BLOCK_TYPE(nodeBot.SerialNumber)))
					{
						nodeBot.ReceiveReset(Guid, Dest, Src, Flags);
						return ;
					}
				}
			}
		}

		private void _router_NetworkNodeAddressConflict( ushort Address )
		{
			// Address conflicts and address changes reported by the router are only logged; no bot
			// state changes here.
			TeltaNexLog.Log(Address, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "_router_NetworkNodeAddressConflict", "Use NW to change NodeBot's, SA's, or other Device's NodeAddress.");
		}

		private void _router_NetworkNodeAddressChanged( ushort AddressOld, ushort AddressNew )
		{
			TeltaNexLog.Log(AddressNew, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "_router_NetworkNodeAddressChanged", "OldAddr=" + AddressOld.ToString());
		}

		private void _router_NetworkConnectionInactive( ushort ConnectionNum, GUID_BLOCK_TYPE guid )
		{
			try
			{
				// Every bot is told that the lost connection said goodbye, using a source address
				// built from the connection number. The GUI is then informed.
				foreach( NodeBot nodeBot in this._nodeBots.GetList() )
				{
					nodeBot.ReceiveGoodbye( new IQNetAddress( ConnectionNum ), FLAGS.IQMSGFLAG_GUARANTEED );
				}

				this._gui.HiQnetAppGone( ConnectionNum, guid);
			}
			catch(Exception e)
			{
				// An exception from any bot's goodbye skips the rest of the bots and the GUI
				// notice, and is logged under the connection number.
				TeltaNexLog.Log(ConnectionNum, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "_gui.HiQnetAppGone", e.ToString());
			}
		}

		private void _router_NetworkConnectionActive( ushort ConnectionNum, GUID_BLOCK_TYPE guid)
		{
			// Isolation is checked again on every new network connection. The result is discarded
			// here, because a failed check has already stopped networking inside the call.
			this.IsolateLoadSimWhenRouteSharing( this._routeSharing );
		}

		/// <summary>
		/// Returns true when route sharing is off, or when Router.FirstSARunning returns true. When
		/// it returns false, networking is stopped, a message box is shown and false is returned.
		/// </summary>
		public bool IsolateLoadSimWhenRouteSharing( bool isRouteSharing )
		{
			// check route sharing isolation only
			if ( isRouteSharing )
			{
				Mutex mutex = null;
				// The call returns a flag and may hand back a mutex. This method only releases and
				// closes that mutex, and treats a false flag as the conflict case.
				bool mutexExist = Router.FirstSARunning( @"TELTANEX.VALRIBEX.SAIsRunning", out mutex );
				if ( mutexExist && mutex != null )
				{
					try
					{
						// ReleaseMutex throws when the calling thread does not own the mutex. The
						// empty catch absorbs that, and the next one does the same for Close.
						mutex.ReleaseMutex();
					}
					catch {}
				}
				if ( mutex != null )
				{
					try
					{
						mutex.Close();
					}
					catch {}
				}
				if ( ! mutexExist )
				{
					this.StopNetworking();
					MessageBox.Show( "SA is not allowed to run on the same computer with LoadSim"
						+ Environment.NewLine + "when RouteSharing (or Bridging) is being tested.", "LoadSim: SA detected",
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
					return false;
				}
			}
			return true;
		}

		private void _deviceProtocol_DuplicateConnectionDetected( ushort nodeId )
		{
			// Duplicate connections are only logged.
			TeltaNexLog.Log(nodeId, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "DuplicateConnectionDetected", "_deviceProtocol_DuplicateConnectionDetected");
		}

		private void _deviceProtocol_ConnectionInactive( Protocol proto, ushort nodeId )
		{
			lock ( this._router._Connections )
			{
				// Every entry for nodeId is removed, not just the first. RemoveAt(i--) steps the
				// index back so the element that moves into slot i is checked next; with entries
				// for nodes 5, 5 and 7, removing node 5 leaves only 7.
				for (int i = 0; i < this._ci.NodeCostItemList.Count; i++)
				{
					Router.NodeCostItem nci = (Router.NodeCostItem)this._ci.NodeCostItemList[i];
					if ( nodeId == nci.nodeId )
					{
						this._ci.NodeCostItemList.RemoveAt( i-- );
					}
				}
			}
		}

		private bool _deviceProtocol_ConnectionActive( Protocol proto, ushort nodeId, ushort cost, byte[] guid )
		{
			// Each activation appends a new cost entry without checking for an existing entry for
			// the same node. Returning true accepts the connection.
			Router.NodeCostItem nci = new Router.NodeCostItem( nodeId, cost, guid );
			lock ( this._router._Connections )
			{
				this._ci.NodeCostItemList.Add(nci);
			}
			return true;
		}
		#endregion event handlers

#region Public Methods
/// <summary>
/// Start networking: the IQMessaging layer is started, if it is not already running,
/// and then a networking connection is opened for every IP address.
/// </summary>
/// <param name="ipAddressList">one or more IP addresses for TCP connections or Network Cards for Multicast connections, a.b.c.d</param>
/// <param name="routeSharing"></param>
/// <param name="bridging"></param>
/// <returns></returns>
		public bool StartNetworking( string[] ipAddressList, bool routeSharing, bool bridging )
		{
			// Calling StartNetworking while networking is running is refused with a message and
			// false; nothing is changed.
			if ( this._networkingStarted )
			{
				MessageBox.Show( "Networking has already been started.", "LoadSim: Start Networking", MessageBoxButtons.OK, MessageBoxIcon.Information );
				return false;
			}

			this._routeSharing = routeSharing;
			this._bridging = bridging;
			// Bridging implies route sharing, so the bot split below treats a bridging start the
			// same way.
			if ( this._bridging )
			{
				this._routeSharing = true;
			}

			// A null or empty list is accepted only if an earlier call left parsed addresses
			// behind; those addresses are then used again.
			if ( ipAddressList == null || ipAddressList.Length == 0 )
			{
				if ( this._ipAddressList == null || this._ipAddressList.Length == 0 )
				{
					MessageBox.Show( "Please select at least one IP address first.", "LoadSim: Start Networking", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
					return false;
				}
			}
			else
			{
				// Each entry must be a literal address that IPAddress.Parse accepts. The first one
				// that fails shows the exception text and returns false before messaging starts.
				this._ipAddressList = new IPAddress[ipAddressList.Length];
				for ( int i=0; i<ipAddressList.Length; i++ )
				{
					try
					{
						this._ipAddressList[i] = IPAddress.Parse( ipAddressList[i] );
					}
					catch( Exception e )
					{
						MessageBox.Show( e.ToString(), "LoadSim: Start Networking", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
						return false;
					}
				}
			}

			// Bots come only from VenueFileLoaded, so a venue must be loaded before networking can
			// start.
			if ( this._nodeBots.Count == 0 )
			{
				MessageBox.Show( "Please load at least one NodeBot first.", "LoadSim: Start Networking", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				return false;
			}

			bool success = false;
			try
			{
				this._messaging.Start( this._meterSubscriptionRate, 0, 0 );
				// This flag is set before the connections open, so StopNetworking can still clean
				// up when some connections fail to open.
				this._networkingStarted = true;

				success = this.InitNetworkConnections();
			}
			catch( Exception e )
			{
				MessageBox.Show( "StartNetworking() threw exception.\r\n" + e.ToString(), "LoadSim: Start Networking", MessageBoxButtons.OK, MessageBoxIcon.Information );
				success = false;
			}

			// The bot driver starts even when opening connections failed or threw; networking
			// stays marked started until StopNetworking is called.
			lock ( this._nodeBotDriver )
			{
				this._nodeBotDriverRunning = true;
				this._nodeBotDriver.Start();
			}

			return success;
		}

		/// <summary>
		/// The router calls this through the handler passed in InitNetworkConnections to get the
		/// current broadcast discos for one adapter. It follows the same split as the initial
		/// lists.
		/// </summary>
		private IQFRAME[] RefreshBroadcastDiscos( Protocol adapter )
		{
			IQFRAME[] discos = new IQFRAME[0];

			NodeBot[] botList = this._nodeBots.GetOrderedList();

			// Route sharing only changes anything with two or more bots. With a single bot, the
			// else branch returns that bot's disco for every adapter.
			if (this._routeSharing && botList.Length > 1)
			{
				// An adapter that is not a HiQnetAppProtocol gets an empty array while route
				// sharing is on with two or more bots.
				HiQnetAppProtocol p = adapter as HiQnetAppProtocol;
				if (p != null)
				{
					if (p.IsLoopback)
					{
						// With ordered bots A, B and C, a loopback adapter gets the discos of B
						// and C, and any other adapter gets A's disco alone.
						discos = new IQFRAME[botList.Length - 1];
						for ( int i=1; i<botList.Length; i++ )
						{
							discos[i-1] = botList[i].BroadcastDisco;
						}
					}
					else
					{
						discos = new IQFRAME[1];
						discos[0] = botList[0].BroadcastDisco;
					}
				}
			}
			else
			{
				discos = new IQFRAME[botList.Length];
				for( int i=0;i<botList.Length;i++ )
				{
					discos[i] = botList[i].BroadcastDisco;
				}
			}
			return discos;
		}

		private bool InitNetworkConnections()
		{
			// With no router or no parsed addresses, the method opens nothing and reports failure.
			if ( this._router == null || this._ipAddressList == null )
				return false;

			bool success = true;
			try
			{
				foreach ( IPAddress ip in this._ipAddressList )
				{
					// A fresh table is built for each address, keyed by device address.
					// Hashtable.Add throws on a duplicate address, and the catch below then ends
					// the loop for every address still to come.
					System.Collections.Hashtable nodeBroadcastDiscoList = new System.Collections.Hashtable();
					if (this._routeSharing)
					{
						NodeBot[] botList = this._nodeBots.GetOrderedList();
						if ( botList.Length > 0 )
						{
							// Non-loopback addresses carry only the first bot in sorted order;
							// loopback carries all the others. Unlike RefreshBroadcastDiscos, a
							// single bot here gives loopback an empty table.
							if ( !ip.Equals(IPAddress.Loopback) )
							{
								nodeBroadcastDiscoList.Add(botList[0].Device.Address, botList[0].BroadcastDisco);
							}
							else
							{
								for (int i=1; i<botList.Length; i++)
								{
									nodeBroadcastDiscoList.Add(botList[i].Device.Address, botList[i].BroadcastDisco);
								}
							}
						}
					}
					else
					{
						foreach( NodeBot nodeBot in this._nodeBots.GetList() )
						{
							nodeBroadcastDiscoList.Add(nodeBot.Device.Address, nodeBot.BroadcastDisco);
						}
					}

					// The refresh handler lets the router ask for new discos later. One failed
					// open marks the result false, but the loop still tries the remaining
					// addresses.
					if ( !this._router.OpenHiQnetAppConnection( nodeBroadcastDiscoList, ip, true,
																																new Router.RefreshBroadcastDiscoHandler( this.RefreshBroadcastDiscos ), this._routeSharing, this._bridging) )
					{
						success = false;
					}
				}
			}
			catch( Exception e )
			{
				TeltaNexLog.Log(0, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "InitNetworkConnections", e.ToString());
				MessageBox.Show( "OpenHiQnetAppConnection() threw exception.\r\n" + e.ToString(), "LoadSim: Start Networking", MessageBoxButtons.OK, MessageBoxIcon.Information );
			}

			return success;
		}

/// <summary>
/// Stop all networking.
/// </summary>
/// <returns></returns>
		public bool StopNetworking()
		{
			try
			{
				// Calling it when networking was never started returns false without side effects.
				// UnloadVenue relies on that return value.
				if ( !this._networkingStarted )
					return false;

				// Clearing _nodeBotDriverRunning under the same lock that Elapsed uses means that
				// a pass now running will not restart the timer.
				lock ( this._nodeBotDriver )
				{
					this._nodeBotDriverRunning = false;
					this._nodeBotDriver.Stop();
				}

				// Without route sharing, goodbyes go out in dictionary order. With route sharing,
				// the first sorted bot, the one on non-loopback connections, sends its goodbyes
				// last.
				if(!this._routeSharing)
				{
					foreach( NodeBot nodeBot in this._nodeBots.GetList() )
					{
						nodeBot.SendGoodbyes( 0 );
					}
				}
				else
				{
					NodeBot[] nodeBots = this._nodeBots.GetOrderedList();
					for( int i=1; i < nodeBots.Length; i++ )
					{
						nodeBots[i].SendGoodbyes( 0 );
					}
					nodeBots[0].SendGoodbyes( 0 );
				}

				Cursor c = Cursor.Current;
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					// Ten rounds of 50 ms sleep plus DoEvents let about half a second pass, with
					// the UI still pumping messages, before messaging is stopped and the
					// connections are closed.
					for ( int i=0; i<10; i++ )
					{
						System.Threading.Thread.Sleep( 50 );
						Application.DoEvents();
					}
				}
				finally
				{
					Cursor.Current = c;
				}

				this._messaging.Stop();
				// The stop order matters: messaging stops before the router closes the
				// connections, and the started flag is cleared only after both succeed.
				this._router.CloseAllConnections();

				this._networkingStarted = false;

				// Listeners hear of the stop only when the whole sequence completed. If it throws,
				// networking stays marked started.
				if (this.NetworkingStopped != null)
				{
					NetworkingStopped();
				}

				return true;
			}
			catch( Exception e )
			{
				TeltaNexLog.Log(0, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "StopNetworking", e.ToString());
				MessageBox.Show( "StopNetworking() threw exception.\r\n" + e.ToString(), "LoadSim: Stop Networking", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				return false;
			}
		}

		public bool VenueFileLoaded(Node[] nodes, DeviceDataForLoading[] venueFileNodes, NodeCollectionManager.LoadVenueFileNodesCallback cb, object userContext)
		{

			// Nodes are paired with venueFileNodes by index. A node past the end of that array
			// gets null venue data.
			for( int i=0; i<nodes.Length; i++ )
			{
				Node vNode = nodes[i];
				DeviceDataForLoading vNodeVenueData = null;
				if( venueFileNodes.Length > i )
					vNodeVenueData = venueFileNodes[i];

				// Each loaded node gets a fresh random serial number. The bot collection's key and
				// the MockDetectedNode below both use this new serial.
				vNode.NodeManager.SerialNumber = Guid.NewGuid().ToByteArray();
				int maxPacketSize = 65535;
				string version = "0.0.0";

				string wrongID;
				bool didLib;
				// Non-RALRAREX devices are matched to bundles by class name alone. RALRAREX
				// devices are matched through a MockDetectedNode built from the venue node.
				foreach ( IBundleInfo bi in
					( ! RALRAREXNodeIDHelpers.IsRALRAREXDevice( vNode.NodeManager.ClassID ) ) ?
						FirmwareUpdate.FirmwareUpdateBundle.FirmwareUpdate.FindDevicesBundles( vNode.ClassName ) :
						FirmwareUpdate.FirmwareUpdateBundle.FirmwareUpdate.FindDevicesBundles( new MockDetectedNode(vNode), (ISoundwebLondonNode)null, out wrongID, out didLib ) )
				{
					// Keeps the highest version above 0.0.0 together with that bundle's packet
					// size. A packet size of 0 or 200 becomes 65535, and the result is also
					// written back into the bundle. For example, bundles 1.2.0 with size 200 and
					// 1.5.3 with size 1400 give 1.5.3 and 1400; 1.2.0 alone gives 65535.
					if ( VersionCompare.IsGreaterThan( bi.version, version ) )
					{
						version = bi.version;
						maxPacketSize = bi.maxPacketSize = bi.maxPacketSize == 0 || bi.maxPacketSize == 200 ? 65535 : bi.maxPacketSize;
					}
				}
				// With no usable bundle, the bot reports version 99.99.99 and the default size of
				// 65535.
				if ( version.Equals("0.0.0") )
				{
					version = "99.99.99";
				}

				// A bot is announced online only if its serial number was not already in the
				// collection.
				if ( this._nodeBots.AddNodeBot(
					new NodeBot( vNode, vNodeVenueData, maxPacketSize, version, this._messaging, this._guiConnection)
					) )
				{
					this._deviceProtocol.DeviceOnline( vNode.Address, new GUID_BLOCK_TYPE( vNode.NodeManager.SerialNumber ), 1, (uint)maxPacketSize );
				}

				// The callback runs after each node. A false return stops loading and returns
				// false, and bots added so far stay loaded.
				if (cb != null && ! cb(userContext) )
					return false;
			}
			return true;
		}

		public IEnumerable<DPDAInfo> GetAllDPDAInfos()
		{
			List<DPDAInfo> dpdaInfos = new List<DPDAInfo>();
			// Results follow the bots' sorted order and contain only DPDA bots. An empty list
			// comes back when there are none.
			foreach( NodeBot nodeBot in this._nodeBots.GetOrderedList() )
			{
				if( nodeBot.IsDPDA )
				{
					dpdaInfos.Add( nodeBot.DPDAInfo );
				}
			}
			return dpdaInfos;
		}

		public DPDAInfo GetDPDAInfo(ushort nodeID)
		{
			// Returns null for an unknown node, for the broadcast address, or for a bot that is
			// not DPDA.
			NodeBot nodeBot = this._nodeBots.GetNodeBot( nodeID );
			if( nodeBot != null && nodeBot.IsDPDA )
			{
				return nodeBot.DPDAInfo;
			}
			return null;
		}

		private byte[] GeneratePredictableGuid( ushort nodeID, string className )
		{
			// A 16-byte value built from the inputs alone. Bytes 0 and 1 hold nodeID high byte
			// first, then come the low bytes of the class name's characters, and each remaining
			// byte at index k is set to k+1.
			byte[] g = new byte[16];
			g[0] = (byte)((nodeID & 0xFF00)>>8);
			g[1] = (byte)(nodeID & 0x00FF);
			char[] charCh = className.ToCharArray();
			int i=2; int j=0;
			for( ; i<16 && j<charCh.Length; ) { g[i++] = (byte)(charCh[j++] & 0xFF); }
			// i is incremented before the right side is read, so index k gets k+1. For nodeID
			// 0x0102 and class name "AB", the bytes are 01 02 41 42 05 06 and so on up to 10 (hex)
			// at index 15.
			for( ; i<16; ) { g[i++] = (byte)(i & 0xFF); }
			return g;
		}

		public bool UnloadVenue()
		{
			try
			{
				// The result is true only if networking was running and stopped without an
				// exception. The bots are unloaded either way.
				bool wasRunning = this.StopNetworking();
				foreach( NodeBot nodeBot in this._nodeBots.GetList() )
				{
					// Each bot is taken offline in the protocol before it is disposed, so no
					// device stays announced after the collection is cleared.
					this._deviceProtocol.DeviceOffline( nodeBot.Device.Address );
				}
				this._nodeBots.ClearAll();
				if ( NodeCollectionManager.Instance != null ) // will still be null before file is loaded
				{
					NodeCollectionManager.Instance.ClearRootNodeCollection();
				}

				return wasRunning;
			}
			catch( Exception e )
			{
				TeltaNexLog.Log(0, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "UnloadVenue", e.ToString());
				MessageBox.Show( "UnloadVenue() threw exception.\r\n" + e.ToString(), "LoadSim: Unload Venue", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				return false;
			}
		}

		public void GetAppProtoTotals( out long frameReceivedCount, out long frameSentCount )
		{
			frameReceivedCount = 0;
			frameSentCount = 0;
			try
			{
				if ( this._router != null )
				{
					this._router.GetAppProtoTotals(out frameReceivedCount, out frameSentCount);
				}
			}
			catch( Exception e )
			{
				TeltaNexLog.Log(0, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "GetAppProtoTotals", e.ToString());
			}
		}
#endregion Public Methods

#region IDispose stuff

		/// <summary>
		/// The finalizer passes false, so only the disposed flag is touched and no managed objects
		/// are used.
		/// </summary>
		~LoadSim()
		{
			this.Dispose(false);
		}

		protected virtual void Dispose(Boolean isDisposing)
		{
			//This should never happen, but due to the idiosyncrocity of C# we check to see if it was already finalized
			if (this._alreadyDisposed)
				return;

			//After we get here, we have set this value to true.
			this._alreadyDisposed = true;

			// isDisposing is false if we are executed as part of the Garbage Collector.
			if (isDisposing)
			{
				// StopNetworking runs first; the second StopNetworking inside UnloadVenue then
				// returns false at once. MultiDelegateTimer.DisposeAll is static, so it affects
				// every such timer, not only this object's.
				this.StopNetworking();
				this.UnloadVenue();
				MultiDelegateTimer.DisposeAll();

				//Unregister with the event manager
				this._messaging.ReceiveReset				-= new IQMessaging.ReceiveResetHandler( _messaging_ReceiveReset );
				this._messaging.ReceiveSetAddress			-= new IQMessaging.ReceiveSetAddressHandler( _messaging_ReceiveSetAddress );
				this._messaging.ReceiveLocate				-= new IQMessaging.ReceiveLocateHandler( _messaging_ReceiveLocate );
				this._messaging.ReceiveHelloQuery			-= new Foundation.Interfaces.ReceiveHelloHandler( _messaging_ReceiveHelloQuery );
				this._messaging.ReceiveHelloInfo			-= new Foundation.Interfaces.ReceiveHelloHandler( _messaging_ReceiveHelloInfo );
				this._messaging.ReceiveHelloError			-= new Foundation.Interfaces.ReceiveHelloHandler( _messaging_ReceiveHelloError );
				this._messaging.ReceiveGetAttributes		-= new Foundation.Interfaces.ReceiveGetAttributesHandler( _messaging_ReceiveGetAttributes );
				this._messaging.ReceiveGetAttributesInfo	-= new Foundation.Interfaces.ReceiveGetAttributesInfoHandler( _messaging_ReceiveGetAttributesInfo );
				this._messaging.ReceiveGetNetworkInfoRequest	-= new Foundation.Interfaces.ReceiveGetNetworkInfoRequestHandler( _messaging_ReceiveGetNetworkInfoRequest );
				this._messaging.ReceiveGoodbye							-= new Foundation.Interfaces.ReceiveGoodbyeHandler( _messaging_ReceiveGoodbye );
				this._messaging.ReceiveSetAttributes		-= new IQMessaging.ReceiveSetAttributesHandler( _messaging_ReceiveSetAttributes );
				this._messaging.ReceiveDisco				-= new Foundation.Interfaces.ReceiveDiscoHandler( _messaging_ReceiveDisco );
				this._messaging.ReceiveMultiObjectSvSet		-= new Foundation.Interfaces.ReceiveMultiObjectSvSetHandler( _messaging_ReceiveMultiObjectSvSet );
				this._messaging.ReceiveMultiSvGetAttributes		-= new IQMessaging.ReceiveMultiSvGetAttributesHandler( _messaging_ReceiveMultiSvGetAttributes );
				this._messaging.ReceiveGetVenueTable			-= new IQMessaging.ReceiveGetVenueTableHandler( _messaging_ReceiveGetVenueTable );
				this._messaging.ReceiveMultiSvSet			-= new IQMessaging.ReceiveMultiSvSetHandler( _messaging_ReceiveMultiSvSet );
				this._messaging.ReceiveMultiSvGet			-= new IQMessaging.ReceiveMultiSvGetHandler( _messaging_ReceiveMultiSvGet );
				this._messaging.ReceiveSvSubscription			-= new IQMessaging.ReceiveSvSubscriptionHandler( _messaging_ReceiveSvSubscribeAll );
				this._messaging.ReceiveMultiSvSubscribe		-= new IQMessaging.ReceiveMultiSvSubscribeHandler( _messaging_ReceiveMultiSvSubscribe );
				this._messaging.ReceiveMultiSvUnsubscribe	-= new IQMessaging.ReceiveMultiSvUnsubscribeHandler( _messaging_ReceiveMultiSvUnsubscribe );
				this._messaging.ReceiveSvUnsubscribeAll		-= new IQMessaging.ReceiveSvUnsubscribeAllHandler( _messaging_ReceiveSvUnsubscribeAll );

				this._router.NetworkConnectionActive			-=new TELTANEX.VALRIBEX.Networking.Router.NetworkConnectionActiveHandler(this._router_NetworkConnectionActive);
				this._router.NetworkConnectionInactive			-=new TELTANEX.VALRIBEX.Networking.Router.NetworkConnectionInactiveHandler(this._router_NetworkConnectionInactive);
				this._router.NetworkNodeAddressChanged			-=new TELTANEX.VALRIBEX.Networking.Router.NetworkNodeAddressChangedHandler( this._router_NetworkNodeAddressChanged );
				this._router.NetworkNodeAddressConflict			-=new TELTANEX.VALRIBEX.Networking.Router.NetworkNodeAddressConflictHandler(this._router_NetworkNodeAddressConflict);

				this._deviceProtocol.ConnectionActive			-= new DeviceProtocol.ConnectionActiveHandler(_deviceProtocol_ConnectionActive);
				this._deviceProtocol.ConnectionInactive			-= new DeviceProtocol.ConnectionInactiveHandler(_deviceProtocol_ConnectionInactive);
				this._deviceProtocol.DuplicateConnectionDetected-= new Protocol.DuplicateConnectionDetectedHandler(_deviceProtocol_DuplicateConnectionDetected);

				// dispose of anything you want to clean up here,
				// by calling its Dispose() call or set it to null.
				this._nodeBotDriver.Dispose();
				// Every shared collaborator is set to null here, so no other member of this object
				// may be called after Dispose.
				this._nodeBotDriver = null;
				this._messaging=null;
				this._router=null;
				this._deviceProtocol=null;
				this._guiConnection=null;
				this._gui=null;
			}
			// else, must be garbage being collected, so don't call any other managed objects here.

		} // Dispose

		public void Dispose()
		{
			Dispose (true);
			// take this object off the finalizer queue to prevent
			// it from being finalized during gc. Not really how we
			// use the garbage collector however.
			GC.SuppressFinalize(this);
		}

#endregion IDispose stuff

		/// <summary>
		/// ClippingOn, ClippingOff, LocateOn, LocateOff and ToggleSignalGeneration look the bot up
		/// by node address. A missing bot, the broadcast address included, is logged under node 0
		/// with the ID in the message, and nothing else happens.
		/// </summary>
		internal void ClippingOn( ushort nodeID )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( nodeID );
			if ( nodeBot == null )
			{
				TeltaNexLog.Log(0, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "ClippingOn", "NodeBot " + nodeID.ToString() + " not found.");
				return;
			}
			nodeBot.ClippingOn();
		}

		internal void ClippingOff( ushort nodeID )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( nodeID );
			if ( nodeBot == null )
			{
				TeltaNexLog.Log(0, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "ClippingOff", "NodeBot " + nodeID.ToString() + " not found.");
				return;
			}
			nodeBot.ClippingOff();
		}

		internal void LocateOn( ushort nodeID )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( nodeID );
			if ( nodeBot == null )
			{
				TeltaNexLog.Log(0, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "LocateOn", "NodeBot " + nodeID.ToString() + " not found.");
				return;
			}
			nodeBot.LocateOn();
		}

		internal void LocateOff( ushort nodeID )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( nodeID );
			if ( nodeBot == null )
			{
				TeltaNexLog.Log(0, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "LocateOff", "NodeBot " + nodeID.ToString() + " not found.");
				return;
			}
			nodeBot.LocateOff();
		}

		internal void ToggleSignalGeneration( ushort nodeID, bool featureOn )
		{
			NodeBot nodeBot = this._nodeBots.GetNodeBot( nodeID );
			if ( nodeBot == null )
			{
				TeltaNexLog.Log(0, logType.Error, logCategory.ConfigError, logPriority.Error, DateTime.Now, "ToggleSignalGeneration", "NodeBot " + nodeID.ToString() + " not found.");
				return;
			}
			nodeBot.ToggleSignalGeneration( featureOn );
		}

		/// <summary>
		/// The number of consecutive DPDA bots that form one container in ContainerSpeakers. No
		/// range check is applied when it is set.
		/// </summary>
		private int _dpdaContainerSize = 24;
		public int DPDAContainerSize
		{
			get { return this._dpdaContainerSize; }
			set { this._dpdaContainerSize = value; }
		}

		public void UpdateDPDAInfo( DPDAInfo dpdaInfo )
		{
			// Only a DPDA bot at dpdaInfo.NodeID is updated. Any other ID changes nothing and
			// sends no tables.
			NodeBot nodeBot = this._nodeBots.GetNodeBot( dpdaInfo.NodeID );
			if( nodeBot != null && nodeBot.IsDPDA )
			{
				nodeBot.UpdateDPDAEncoderSVs( dpdaInfo );

				// The container is sorted by position. Each speaker receives its own table entry
				// followed by the downline entries of every speaker after it. With speakers at
				// positions 1, 2 and 3, the first gets three entries, the second gets two and the
				// last gets one.
				IEnumerable<NodeBot> speakerContainer = this.ContainerSpeakers( nodeBot );
				foreach( NodeBot speaker in speakerContainer )
				{
					List<byte[]> macAddrTables = new List<byte[]>();
					macAddrTables.Add( speaker.MyMacAddrTableEntry );
					foreach( NodeBot downlineSpeaker in this.DownlineSpeakers( speaker, speakerContainer ) )
					{
						macAddrTables.Add( downlineSpeaker.DownlineMacAddrTableEntry );
					}
					speaker.SendMACAddrTable( macAddrTables );
				}
			}
		}

		private IEnumerable<NodeBot> DownlineSpeakers( NodeBot nodeBot, IEnumerable<NodeBot> speakersInContainer )
		{
			// Returns the speakers after nodeBot in the given sequence, or an empty list when
			// nodeBot is not in it.
			bool foundSelf = false;
			List<NodeBot> downline = new List<NodeBot>();
			foreach( NodeBot speaker in speakersInContainer )
			{
				if( ! foundSelf )
				{
					if( speaker.Equals( nodeBot ) )
					{
						foundSelf = true;
					}
				}
				else
				{
					downline.Add( speaker );
				}
			}
			return downline;
		}


		private IEnumerable<NodeBot> ContainerSpeakers( NodeBot nodeBot )
		{
			List<NodeBot> speakersInContainer = new List<NodeBot>();
			bool foundSelf = false;
			// DPDA bots are grouped in sorted order into blocks of DPDAContainerSize. A full block
			// is discarded if it lacks nodeBot; otherwise the walk stops. With size 24 and nodeBot
			// as the 30th of 50 DPDA bots, the result holds bots 25 to 48.
			foreach( NodeBot otherNodeBot in this._nodeBots.GetOrderedList() )
			{
				if( otherNodeBot.IsDPDA )
				{
					// With a size of 0 or less, every block holds one bot, so the result is
					// nodeBot alone.
					if( speakersInContainer.Count >= this.DPDAContainerSize )
					{
						if( foundSelf )
						{
							break;
						}
						else
						{
							speakersInContainer.Clear();
						}
					}
					speakersInContainer.Add( otherNodeBot );
					if( otherNodeBot.Equals(nodeBot) ) foundSelf = true;
				}
			}
			// A bot that is not DPDA, or is not in the collection, gets an empty container.
			// Sorting uses DPDAPosComparer, and List.Sort gives no fixed order for equal
			// positions.
			if( ! foundSelf ) speakersInContainer.Clear();
			speakersInContainer.Sort( new DPDAPosComparer() );
			return speakersInContainer;
		}


		public class DPDAPosComparer : IComparer<NodeBot>
		{
			#region IComparer<NodeBot> Members

			public int Compare( NodeBot x, NodeBot y )
			{
				// Negative when x has the lower position, so sorting puts positions in ascending
				// order.
				return x.DPDAPosition - y.DPDAPosition;
			}

			#endregion
		}

		public class DPDAInfo
		{
			/// <summary>
			/// Indexes into _svs. The order here is the field order of the comma-separated line
			/// format read and written by this class.
			/// </summary>
			private enum IDX
			{
				NodeIDIDX = 0,
				DPDAMechAddrRotaryEnc1SVIDIDX,
				DPDAMechAddrRotaryEnc2SVIDIDX,
				DPDAMechAddrRotaryEnc3SVIDIDX,
				DPDAMechAddrRotaryEnc4SVIDIDX,
				PositionIDX,
			}
			/// <summary>
			/// Six values in a fixed order; every property reads or writes one slot.
			/// </summary>
			private ushort[] _svs = new ushort[6];
			public DPDAInfo()
			{
				//do nothing
			}

			/// <summary>
			/// Blank lines, lines starting with ';' and lines that do not have exactly six fields
			/// leave every value at 0. A field that does not parse as a ushort (negative, above
			/// 65535 or not a number) becomes 0, and the other fields still load.
			/// </summary>
			public DPDAInfo( string line )
			{
				line = line.Trim();
				// ignore lines starting with ;
				if( String.IsNullOrEmpty( line ) || line.StartsWith( ";" ) ) return;

				string[] fields = line.Split( ',' );
				if( fields.Length != this._svs.Length ) return;
				for( int i=0; i<this._svs.Length; i++ )
				{
					// TryParse uses integer style, which allows spaces around the digits, so "12,
					// 100" reads as 12 and 100.
					ushort.TryParse( fields[i], out this._svs[i] );
				}
			}

			public ushort NodeID
			{
				get { return this._svs[(int)IDX.NodeIDIDX]; }
				set { this._svs[(int)IDX.NodeIDIDX] = value; }
			}

			public ushort DPDAMechAddrRotaryEnc1SVID
			{
				get { return this._svs[(int)IDX.DPDAMechAddrRotaryEnc1SVIDIDX]; }
				set { this._svs[(int)IDX.DPDAMechAddrRotaryEnc1SVIDIDX] = value; }
			}

			public ushort DPDAMechAddrRotaryEnc2SVID
			{
				get { return this._svs[(int)IDX.DPDAMechAddrRotaryEnc2SVIDIDX]; }
				set { this._svs[(int)IDX.DPDAMechAddrRotaryEnc2SVIDIDX] = value; }
			}

			public ushort DPDAMechAddrRotaryEnc3SVID
			{
				get { return this._svs[(int)IDX.DPDAMechAddrRotaryEnc3SVIDIDX]; }
				set { this._svs[(int)IDX.DPDAMechAddrRotaryEnc3SVIDIDX] = value; }
			}

			public ushort DPDAMechAddrRotaryEnc4SVID
			{
				get { return this._svs[(int)IDX.DPDAMechAddrRotaryEnc4SVIDIDX]; }
				set { this._svs[(int)IDX.DPDAMechAddrRotaryEnc4SVIDIDX] = value; }
			}

			public ushort Position
			{
				get { return this._svs[(int)IDX.PositionIDX]; }
				set { this._svs[(int)IDX.PositionIDX] = value; }
			}

			/// <summary>
			/// return the DPDAInfo object as a comma separated string
			/// </summary>
			/// <returns></returns>
			public override string ToString()
			{
				// Writes the six values in index order, separated by commas, with no spaces or
				// trailing comma. For example, "12,100,101,102,103,4" reads back into an equal
				// object.
				StringBuilder sb = new StringBuilder();

				for( int i=0; i<this._svs.Length; i++ )
				{
					sb.Append( this._svs[i] );
					if( i < (this._svs.Length - 1) )
						sb.Append( "," );
				}

				return sb.ToString();
			}
		}


		private class NodeBotCollection
		{
			public NodeBotCollection()
			{
				//do nothing
			}
			/// <summary>
			/// Every member except Count locks this dictionary. Its key is a GUID_BLOCK_TYPE built
			/// from each bot's serial number.
			/// </summary>
			private Dictionary<GUID_BLOCK_TYPE, NodeBot> _nodeBotList = new Dictionary<GUID_BLOCK_TYPE, NodeBot>();

			public int Count
			{
				get { return this._nodeBotList.Count; }
			}

			/// <summary>
			/// Rejects a second bot with the same serial number and keeps the first one. The false
			/// return lets the caller skip announcing the rejected bot.
			/// </summary>
			public bool AddNodeBot( NodeBot nodeBot )
			{
				lock ( this._nodeBotList )
				{
					if ( ! this._nodeBotList.ContainsKey( new GUID_BLOCK_TYPE( nodeBot.SerialNumber ) ) )
					{
						this._nodeBotList[new GUID_BLOCK_TYPE( nodeBot.SerialNumber )] = nodeBot;
						return true;
					}
					return false;
				}
			}

			public NodeBot GetNodeBot( ushort nodeID )
			{
				// The broadcast address never matches a bot. Otherwise the scan returns the first
				// bot, in dictionary order, whose device address equals nodeID.
				if ( nodeID != SockConst.BROADCAST_NODEADDR )
				{
					lock ( this._nodeBotList )
					{
						foreach ( NodeBot nodeBot in this._nodeBotList.Values)
						{
							if( nodeBot.Device.Address.Equals( nodeID ) )
							{
								return nodeBot;
							}
						}
					}
				}
				return null;
			}


			/// <summary>
			/// Exact lookup by serial number key, or null when the key is absent.
			/// </summary>
			public NodeBot GetNodeBot( GUID_BLOCK_TYPE guid )
			{
				lock ( this._nodeBotList )
				{
					if ( this._nodeBotList.ContainsKey( guid ) )
					{
						return this._nodeBotList[guid];
					}
					return null;
				}
			}

			public void ClearAll()
			{
				lock ( this._nodeBotList )
				{
					// Each bot is disposed before the dictionary is emptied, all under the lock,
					// so no lookup sees a disposed bot still in the collection.
					foreach ( NodeBot nodeBot in this._nodeBotList.Values)
					{
						nodeBot.Dispose();
					}
					this._nodeBotList.Clear();
				}
			}

			public NodeBot[] GetList()
			{
				lock ( this._nodeBotList )
				{
					// Returns a copy, so callers can loop over it after the lock is released while
					// bots are added or cleared.
					NodeBot[] bots = new NodeBot[this._nodeBotList.Count];
					this._nodeBotList.Values.CopyTo( bots, 0 );

					return bots;
				}
			}

			public NodeBot[] GetOrderedList()
			{
				lock ( this._nodeBotList )
				{
					// The lock is re-entered inside GetList, which Monitor allows. The order comes
					// from NodeBot's own comparison through Array.Sort.
					NodeBot[] bots = this.GetList();
					Array.Sort( bots );
					return bots;
				}
			}
		}

		private class MockDetectedNode : IDetectedNode
		{
			/// <summary>
			/// Copies the venue node's identity so that bundle lookup can treat it as a detected
			/// node. Guid and SerialNumber both come from the node manager's serial number, and the
			/// software version is always 1.1.1.
			/// </summary>
			public MockDetectedNode(Node node)
			{
				this.ClassID = node.ClassID;
				this.ClassName = node.ClassName;
				this.DeviceState = node.CurrentDeviceState;
				this.Guid = new GUID_BLOCK_TYPE(node.NodeManager.SerialNumber);
				this.AdminPassword = node.NodeManager.AdminPassword;
				this.Name = ((TELTANEX.VALRIBEX.Storage.Object)node.NodeManager).Name;
				this.NetInfo = new TCPIPNetworkInfo();
				this.NodeAddress = node.Address;
				this.SerialNumber = new GUID_BLOCK_TYPE(node.NodeManager.SerialNumber);
				this.SoftwareVersion = "1.1.1";
				this.VenueData = node.VenueData;
				this.ProductInfo = node.ProductInfo;
				this.Key = node.Key;
			}

			#region IDetectedNode Members

			public ushort ClassID
			{
				get;
				private set;
			}

			public string ClassName
			{
				get;
				private set;
			}

			public enDeviceState DeviceState
			{
				get;
				private set;
			}

			public GUID_BLOCK_TYPE Guid
			{
				get;
				private set;
			}

			public byte[] AdminPassword
			{
				get;
				private set;
			}

			public string Name
			{
				get;
				private set;
			}

			public INetInfo NetInfo
			{
				get;
				private set;
			}

			public ushort NodeAddress
			{
				get;
				private set;
			}

			public GUID_BLOCK_TYPE SerialNumber
			{
				get;
				private set;
			}

			public string SoftwareVersion
			{
				get;
				private set;
			}

			public VenueData VenueData
			{
				get;
				private set;
			}

			public IProductInfo ProductInfo
			{
				get;
				private set;
			}

			public IVenueElementKey Key
			{
				get;
				private set;
			}

			/// <summary>
			/// No attributes are exposed: a new empty list comes back on each read.
			/// </summary>
			public IEnumerable<ATTRIB_DATA> Attributes
			{
				get { return new List<ATTRIB_DATA>(); }
			}

			public ATTRIB_DATA GetAttribute( ushort attrID )
			{
				return default(ATTRIB_DATA); // no attribute (ATTRIB_DATA is a struct in 034)
			}

			public bool IsAccessControlled
			{
				get { return false; }
			}

			/// <summary>
			/// All four box and container digits report -1, and access control reports false.
			/// </summary>
			public int BoxNumHighDigit
			{
				get { return -1; }
			}

			public int BoxNumLowDigit
			{
				get { return -1; }
			}

			public int ContainerNumHighDigit
			{
				get { return -1; }
			}

			public int ContainerNumLowDigit
			{
				get { return -1; }
			}

			#endregion
		}
	}

}

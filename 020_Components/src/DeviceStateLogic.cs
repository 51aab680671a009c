using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using TELTANEX.VALRIBEX.Storage;

namespace Components
{
    /// <summary>
    /// Watches the devices named in Nodes for the events named in NodeEventList (offline,
    /// warning, fault, or the name of one of the device's faults). With Logic "one" the logic is
    /// true while any device has any of the events; otherwise ("all") while every device has one.
    /// </summary>
    public class DeviceStateLogic : IDisposable
    {
        public const string OFFLINE_STR = "Offline";
        public const string WARNING_STR = "Warning";
        public const string FAULT_STR = "Fault";

        private readonly List<Node> _watched = new List<Node>();
        private DiscoveryManager _discoveryManager;

        public DeviceStateLogic()
        {
            Logic = "one";
            Nodes = new List<string>();
            NodeEventList = new List<string>();
        }

        /// <summary>Raised when a watched device's state may have changed the result.</summary>
        public event Action DeviceStateChanged;

        public string Logic { get; set; }

        /// <summary>The watched devices, each as GetNodeString gives it.</summary>
        public List<string> Nodes { get; private set; }

        public List<string> NodeEventList { get; private set; }

        /// <summary>The text a device is kept under in Nodes: its key.</summary>
        public static string GetNodeString(Node node)
        {
            return node.Key != null ? node.Key.ToXmlAttributeString() : node.Address.ToString();
        }

        /// <summary>The venue device kept under that text, or null.</summary>
        public Node GetNode(string nodeString)
        {
            var ncm = NodeCollectionManager.Instance;
            return ncm == null ? null : ncm.VenueNodes.FirstOrDefault(n => n != null && GetNodeString(n) == nodeString);
        }

        /// <summary>Starts watching the devices in Nodes.</summary>
        public void GoActive()
        {
            Deactivate();
            foreach (var node in Nodes.Select(GetNode).Where(n => n != null))
            {
                node.NodeOnlineStatusChanged += OnNodeChanged;
                _watched.Add(node);
            }
            var ncm = NodeCollectionManager.Instance;
            _discoveryManager = ncm != null ? ncm.DiscoveryManager : null;
            if (_discoveryManager != null)
                _discoveryManager.DeviceStateChanged += OnDeviceStateChanged;
        }

        /// <summary>Stops watching.</summary>
        public void Deactivate()
        {
            foreach (var node in _watched)
                node.NodeOnlineStatusChanged -= OnNodeChanged;
            _watched.Clear();
            if (_discoveryManager != null)
                _discoveryManager.DeviceStateChanged -= OnDeviceStateChanged;
            _discoveryManager = null;
        }

        /// <summary>
        /// True with Logic "one" when any watched device has a listed event, otherwise when every
        /// one does; false with no devices.
        /// </summary>
        public bool Evaluate()
        {
            var nodes = Nodes.Select(GetNode).Where(n => n != null).ToList();
            if (nodes.Count == 0) return false;
            return string.Equals(Logic, "one", StringComparison.OrdinalIgnoreCase)
                ? nodes.Any(HasListedEvent)
                : nodes.All(HasListedEvent);
        }

        private bool HasListedEvent(Node node)
        {
            return NodeEventList.Any(e => IsEventActive(node, e));
        }

        private static bool IsEventActive(Node node, string eventName)
        {
            switch (eventName)
            {
                case OFFLINE_STR:
                    return !node.Online;
                case WARNING_STR:
                    return (node.CurrentDeviceState & (enDeviceState.DeviceWarning | enDeviceState.DeviceInWarning)) != 0;
                case FAULT_STR:
                    return (node.CurrentDeviceState & enDeviceState.DeviceFault) != 0;
                default:
                    return node.IsFaultActive(eventName);
            }
        }

        private void OnNodeChanged(Node node)
        {
            RaiseDeviceStateChanged();
        }

        private void OnDeviceStateChanged(ushort nodeAddress, enDeviceState deviceState)
        {
            if (_watched.Any(n => n.Address == nodeAddress))
                RaiseDeviceStateChanged();
        }

        private void RaiseDeviceStateChanged()
        {
            var handler = DeviceStateChanged;
            if (handler != null) handler();
        }

        public void Dispose()
        {
            Deactivate();
            DeviceStateChanged = null;
        }
    }
}

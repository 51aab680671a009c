/*
 * Opens the panel of the device at a fixed node address. The node is looked up again on each call,
 * IsConnected follows whether that node exists, and the application's panel display shows a form
 * built by the node.
 */
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace TELTANEX.VALRIBEX.Controls.SystemControlFunctions
{
    /// <summary>Shows the product panel of the device at an address, through the application's panel display.</summary>
    public class LaunchDevicePanelFunction : SystemFunction
    {
        private readonly ushort _address;

        public LaunchDevicePanelFunction(ushort address)
        {
            _address = address;
            Type = SystemFunctionType.LAUNCH_DEVICE_PANEL;
            // Starts connected only if a node already sits at the address; Execute updates this
            // each time it runs.
            IsConnected = Device != null;
        }

        Node Device
        {
            get { return NodeCollectionManager.Instance != null ? NodeCollectionManager.Instance.GetNodeByAddress(_address) : null; }
        }

        public override void Execute()
        {
            Node node = Device;
            IsConnected = node != null;
            // Without the node or a panel display there is nothing to show, so the call ends
            // quietly.
            if (node == null || TeltaNexApplication.IDisplayPanel == null)
                return;
            TeltaNexApplication.IDisplayPanel.DisplayPanel(node.FormFactory(new FormId(_address, 0, 0), TeltaNexApplication.ControlFormDisplayMode));
        }

        public override string ToString()
        {
            return "Launch panel of device " + _address;
        }
    }
}

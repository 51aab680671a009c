using System.Collections.Generic;
using System.Windows.Forms;
using Foundation.Interfaces.Device;
using Storage;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The modal readdressing dialog: one row per device address with a New Address cell; OK moves
    /// each device whose new address was changed (through PMUndoReaddressDevice, as a single
    /// readdress does). Opened without devices it has no rows.
    /// IP readdressing is not done: the tree has no call that sets a device's IP address.
    /// </summary>
    public class DeviceAddresser : Form, IDeviceAddresser, ISingleAddresser
    {
        private readonly DataGridView _grid = new DataGridView();

        public DeviceAddresser() : this(new List<ushort>())
        {
        }

        public DeviceAddresser(List<ushort> addresses)
        {
            _grid.Dock = DockStyle.Fill;
            _grid.AllowUserToAddRows = false;
            _grid.Columns.Add("Address", "Address");
            _grid.Columns.Add("NewAddress", "New Address");
            _grid.Columns[0].ReadOnly = true;
            foreach (ushort address in addresses)
                _grid.Rows.Add(address, address);

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(_grid);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "Readdress Devices";
        }

        public bool IsIpReaddress { get; set; }

        public void Readdress()
        {
            if (IsIpReaddress || ShowDialog() != DialogResult.OK)
                return;
            foreach (KeyValuePair<ushort, ushort> move in Moves())
                new PMUndoReaddressDevice(move.Key, move.Value).Execute();
        }

        /// <summary>
        /// The rows whose New Address holds a valid address other than the old one.
        /// </summary>
        internal List<KeyValuePair<ushort, ushort>> Moves()
        {
            var moves = new List<KeyValuePair<ushort, ushort>>();
            foreach (DataGridViewRow row in _grid.Rows)
            {
                ushort oldAddress = (ushort)row.Cells[0].Value;
                ushort newAddress;
                if (ushort.TryParse(System.Convert.ToString(row.Cells[1].Value), out newAddress) && newAddress != oldAddress)
                    moves.Add(new KeyValuePair<ushort, ushort>(oldAddress, newAddress));
            }
            return moves;
        }
    }
}

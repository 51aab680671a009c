/*
 * Resolves venue nodes by name and maps preset names to 1-based preset numbers through each node's
 * IPresetParser, so that panel controls can keep a node and a preset as plain strings. Every
 * lookup goes to NodeCollectionManager.Instance, either through VenueNodes or GetNodeByAddress, so
 * results follow the venue currently loaded. Names are turned into an address first, and that
 * address then leads to the parser. ChooseNodePreset builds a small modal dialog whose preset list
 * is refilled from whichever node is chosen.
 */
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace ControlPanels
{
	/// <summary>
	/// Device presets of the venue's nodes for panel controls: a node is named by its Name, its
	/// presets by the names its IPresetParser gives (preset number = place in that list + 1, as the
	/// device preset dialog counts them); recalling goes through the node's IPresetParser.
	/// </summary>
	public class DevicePresetManager : IDevicePreset
	{
		/// <summary>
		/// The node name becomes an address, and the preset name becomes its place in the node's
		/// list: with names {"A","B","C"}, "B" is recalled as preset 2. An unknown node or preset
		/// name recalls nothing.
		/// </summary>
		public void RecallNodePreset(string node, string preset)
		{
			ushort address;
			if (!GetNodeAddressFromString(node, out address)) return;
			int index = System.Array.IndexOf(GetNodePresetNames(address), preset);
			if (index >= 0) RecallNodePreset(address, (ushort)(index + 1));
		}

		/// <summary>
		/// Only nodes that implement IPresetParser can recall a preset; for any other node, or an
		/// unknown address, this does nothing.
		/// </summary>
		public void RecallNodePreset(ushort address, ushort presetIndex)
		{
			IPresetParser parser = GetNode(address) as IPresetParser;
			if (parser != null) parser.RecallPresetFromPM(presetIndex);
		}

		/// <summary>
		/// The address is 0 when no node has this name, so callers must check the returned bool
		/// rather than the address.
		/// </summary>
		public bool GetNodeAddressFromString(string node, out ushort address)
		{
			Node found = FindNode(node);
			address = found == null ? (ushort)0 : found.Address;
			return found != null;
		}

		public bool GetNodeClassNameFromString(string node, out string className)
		{
			Node found = FindNode(node);
			className = found == null ? null : found.ClassName;
			return found != null;
		}

		public string[] ChooseNodePreset()
		{
			return ChooseNodePreset(null, null);
		}

		/// <summary>
		/// Asks for a preset device and one of its presets (node and preset preselected); the
		/// chosen node and preset strings, or null when cancelled.
		/// </summary>
		public string[] ChooseNodePreset(string node, string preset)
		{
			using (Form dialog = new Form { Text = "Choose Preset", Width = 320, Height = 150 })
			{
				ComboBox nodes = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
				ComboBox presets = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
				// The handler is subscribed before the nodes are filled and the node is
				// preselected, so selecting the node fills the preset list before the preset is
				// preselected.
				nodes.SelectedIndexChanged += (s, e) =>
				{
					presets.Items.Clear();
					presets.Items.AddRange(GetNodePresets((string)nodes.SelectedItem));
				};
				nodes.Items.AddRange(GetNamesOfPresetDevices().ToArray());
				nodes.SelectedItem = node;
				presets.SelectedItem = preset;
				dialog.Controls.Add(presets);
				dialog.Controls.Add(nodes);
				dialog.Controls.Add(ok);
				dialog.AcceptButton = ok;
				// Cancelling, closing the dialog, or leaving either list empty all give null.
				if (dialog.ShowDialog() != DialogResult.OK || nodes.SelectedItem == null || presets.SelectedItem == null) return null;
				return new[] { (string)nodes.SelectedItem, (string)presets.SelectedItem };
			}
		}

		public ArrayList GetNodeList()
		{
			return new ArrayList(NodeCollectionManager.Instance.VenueNodes.ToList());
		}

		public ArrayList GetNamesOfChannelDevices()
		{
			// Channel devices are the nodes with at least one channel, listed by name.
			return new ArrayList(NodeCollectionManager.Instance.VenueNodes.Where(n => n.NumberOfChannels > 0).Select(GetNodeString).ToList());
		}

		public ArrayList GetNamesOfPresetDevices()
		{
			return new ArrayList(NodeCollectionManager.Instance.VenueNodes.Where(n => n is IPresetParser).Select(GetNodeString).ToList());
		}

		public string[] GetNodePresets(string node)
		{
			ushort address;
			return GetNodeAddressFromString(node, out address) ? GetNodePresetNames(address) : new string[0];
		}

		public string[] GetNodePresetNames(ushort nodeAddress)
		{
			IPresetParser parser = GetNode(nodeAddress) as IPresetParser;
			// A node without a parser and a parser that returns null both give an empty array, so
			// callers can index the result without a null check.
			return (parser == null ? null : parser.GetPresetNames()) ?? new string[0];
		}

		public string GetNodePresetName(ushort nodeAddress, ushort presetNum)
		{
			string[] names = GetNodePresetNames(nodeAddress);
			// presetNum is 1-based: with three names, 3 gives names[2], while 0 or 4 give null.
			return presetNum >= 1 && presetNum <= names.Length ? names[presetNum - 1] : null;
		}

		public Node GetNode(ushort address)
		{
			return NodeCollectionManager.Instance.GetNodeByAddress(address);
		}

		public string GetNodeString(Node node)
		{
			return node == null ? null : node.Name;
		}

		public string GetNodeString(ushort address)
		{
			return GetNodeString(GetNode(address));
		}

		/// <summary>
		/// Names are compared exactly; when names repeat, the first node in VenueNodes order wins.
		/// </summary>
		private Node FindNode(string node)
		{
			return NodeCollectionManager.Instance.VenueNodes.FirstOrDefault(n => GetNodeString(n) == node);
		}
	}
}

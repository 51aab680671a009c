using System;
using System.Drawing;
using System.Windows.Forms;

using VALVAVEL.telvero.Common;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// The DriveRack's access-control form: one row per control group of its access-control
	/// defaults, checked while the group gives its controls rights. OK stores the choice as the
	/// node's new defaults (which every module then applies); unchecked groups give none.
	/// </summary>
	public class ACObjectForm : Form
	{
		private readonly UberRackNode _Node;
		private readonly ListView _Groups = new ListView { View = View.Details, CheckBoxes = true, Dock = DockStyle.Fill, FullRowSelect = true };
		private readonly Button _OK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };

		public ACObjectForm(UberRackNode node)
		{
			_Node = node;
			Text = "Access Control: " + node.Name;
			ClientSize = new Size(320, 400);
			_Groups.Columns.Add("Control group", 200);
			_Groups.Columns.Add("Rights", 80);
			BufferedPacket data = node.ACDefaultsAttribute.Data;
			for (int i = 0; i + 5 <= data.Size; i += 5)
			{
				uint id = data.ReadUint(i, false);
				byte rights = data.ReadByte(i + 4);
				ListViewItem item = new ListViewItem(new[] { "0x" + id.ToString("X8"), "0x" + rights.ToString("X2") });
				item.Tag = id;
				item.Checked = rights != 0;
				_Groups.Items.Add(item);
			}
			Controls.Add(_Groups);
			Controls.Add(_OK);
			AcceptButton = _OK;
			_OK.Click += new EventHandler(OK_Click);
		}

		private void OK_Click(object sender, EventArgs e)
		{
			BufferedPacket data = new BufferedPacket(_Groups.Items.Count * 5, 0);
			foreach (ListViewItem item in _Groups.Items)
			{
				data.AddToBack(5);
				data.WriteUint(-5, (uint)item.Tag, false);
				data.WriteByte(-1, item.Checked ? (byte)0xFF : (byte)0);
			}
			_Node.ACDefaultsAttribute = new ACDefaults(data);
		}
	}
}

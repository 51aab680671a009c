/*
 * Shows a fixed-size dialog for storing or recalling a node preset. The constructor lists the
 * node's preset names numbered from 1, limits the name length, and shows the colour picker only
 * when storing on a node that keeps preset colours. Picking a list entry enables OK and, when
 * storing, copies that entry's name into the text box. Clicking a colour square records its index
 * and redraws the picker. After OK, the caller reads SelectedIndex, NewPresetName and
 * selectedColor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Controls;

namespace CyriTix
{
    /// <summary>
    /// Picks a preset to store or recall: the list of the node's preset names, and when storing
    /// the new name and (on nodes that keep preset colours) its colour. SelectedIndex is
    /// zero-based; the callers add one for the preset number.
    /// </summary>
    public class PresetStoreRecallDialog : Form
    {
        protected ListBox lstPresets = new ListBox();
        protected TextBox txtName = new TextBox();
        protected PresetColorLabels presetColorLabels = new PresetColorLabels();
        protected Button btnOK = new Button();
        protected Button btnCancel = new Button();
        private readonly bool store;

        /// <summary>The colour picked for the stored preset (a PresetColorEnum value).</summary>
        public byte selectedColor;

        public PresetStoreRecallDialog(CrownBaseNode node, bool store)
        {
            // Must be set before InitializeComponent, which reads it for the title, the button
            // text and the name box's visibility.
            this.store = store;
            InitializeComponent();
            if (node != null)
            {
                string[] names = node.GetPresetNames() ?? new string[0];
                lstPresets.Items.AddRange(names.Select((n, i) => (object)string.Format("{0}: {1}", i + 1, n)).ToArray());
                // A limit of ushort.MaxValue is capped at 32767, so 65535 becomes 32767; smaller
                // limits pass through unchanged.
                txtName.MaxLength = node.PresetNameMaxLength < ushort.MaxValue ? node.PresetNameMaxLength : 32767;
                byte[] colors = BraveRiaPresets.GetPresetColors(node);
                presetColorLabels.Visible = store && colors.Length > 0;
            }
        }

        /// <summary>For a master panel: the presets of its first device.</summary>
        public PresetStoreRecallDialog(List<PanelNode> nodes, bool store)
            : this(nodes.Select(pn => pn.GetNode()).OfType<CrownBaseNode>().FirstOrDefault(), store)
        {
        }

        public int SelectedIndex
        {
            get { return lstPresets.SelectedIndex; }
            // An index outside the list clears the selection instead of throwing.
            set { lstPresets.SelectedIndex = value >= 0 && value < lstPresets.Items.Count ? value : -1; }
        }

        public string NewPresetName
        {
            get { return txtName.Text; }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Text = store ? "Store Preset" : "Recall Preset";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(260, 300);
            lstPresets.SetBounds(10, 10, 240, 190);
            lstPresets.SelectedIndexChanged += lstPresets_SelectedIndexChanged;
            lstPresets.DoubleClick += (s, e) => { if (lstPresets.SelectedIndex >= 0) btnOK.PerformClick(); };
            txtName.SetBounds(10, 208, 240, 20);
            txtName.Visible = store;
            presetColorLabels.Location = new Point(10, 234);
            presetColorLabels.Visible = false;
            foreach (Control l in presetColorLabels.Controls)
                l.Click += colorLabel_Click;
            BraveRiaPresets.SetupColorPicker(selectedColor, presetColorLabels);
            btnOK.Text = store ? "Store" : "Recall";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(94, 264, 75, 25);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(175, 264, 75, 25);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lstPresets, txtName, presetColorLabels, btnOK, btnCancel });
            ResumeLayout(false);
        }

        private void lstPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = lstPresets.SelectedIndex >= 0;
            if (store && lstPresets.SelectedItem != null)
            {
                string item = lstPresets.SelectedItem.ToString();
                // Strips the number prefix added in the constructor, so "3: Live" gives "Live".
                // The first ": " always belongs to that prefix, so names that themselves contain
                // ": " stay whole.
                txtName.Text = item.Substring(item.IndexOf(": ") + 2);
            }
        }

        private void colorLabel_Click(object sender, EventArgs e)
        {
            // Tag holds a boxed ushort, so it is unboxed as ushort before being narrowed to byte.
            // A direct cast to byte would throw.
            selectedColor = (byte)(ushort)((Control)sender).Tag;
            BraveRiaPresets.SetupColorPicker(selectedColor, presetColorLabels);
        }
    }

    /// <summary>
    /// The store dialog of the CDi3 (NodeTypes.CDi3); its presets keep a colour, so the
    /// colour picker shows.
    /// </summary>
    public class PresetStoreRecallDialogExtended : PresetStoreRecallDialog
    {
        public PresetStoreRecallDialogExtended(CrownBaseNode node, bool store)
            : base(node, store)
        {
        }
    }
}

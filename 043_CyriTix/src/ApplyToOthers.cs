/*
 * Shows a dialog listing the venue's other nodes of the source node's class, and on OK copies the
 * source's settings into each ticked node. The copy walks the source node manager's object tree
 * recursively, matching state variables by ID and child objects by address, and writes only where
 * the target has a writable variable. Cancel closes the dialog without copying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Storage;
using Object = TELTANEX.VALRIBEX.Storage.Object;

namespace CyriTix
{
    /// <summary>
    /// "Green dot": copies a node's settings to the other devices of its product in the venue that
    /// the user ticks. Each writable state variable of the node manager and of every object is set
    /// on the object at the same address of each ticked device.
    /// </summary>
    public class ApplyToOthers : Form
    {
        readonly CrownBaseNode source;
        readonly CheckedListBox lstDevices = new CheckedListBox();
        readonly Button btnOK = new Button();
        readonly Button btnCancel = new Button();

        public ApplyToOthers(CrownBaseNode node)
        {
            source = node;
            Text = "Apply settings of " + node.Name + " to";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(300, 260);
            lstDevices.SetBounds(10, 10, 280, 200);
            lstDevices.CheckOnClick = true;
            btnOK.Text = "OK";
            btnOK.SetBounds(130, 222, 75, 25);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(215, 222, 75, 25);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lstDevices, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            // With no collection manager the list stays empty; the source node itself is excluded.
            if (NodeCollectionManager.Instance != null)
                foreach (Node n in NodeCollectionManager.Instance.VenueNodes.Where(n => n != node && n.ClassID == node.ClassID))
                    lstDevices.Items.Add(n);
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // Each ticked device is written in list order; a null node manager on either side
            // copies nothing.
            foreach (Node target in lstDevices.CheckedItems)
                CopySettings(source.NodeManager, target.NodeManager);
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        static void CopySettings(Object from, Object to)
        {
            // A null target, such as an address with no object on it, skips that object and all
            // its children.
            if (from == null || to == null)
                return;
            foreach (StateVariable sv in from.StateVariables.IDOrderedCollection)
            {
                // A variable missing on the target, or read-only there, is left unchanged.
                StateVariable dest = to.StateVariables.Contains(sv.ID) ? to.StateVariables[sv.ID] : null;
                if (dest != null && dest.IsWriteable)
                    dest.SetValue(null, sv.Value);
            }
            // Children are paired by address, so a target object laid out differently only
            // receives the matching parts.
            foreach (Object o in from.Objects.AddressOrderedCollection)
                CopySettings(o, to.Objects.FindByAddress(o.Address));
        }
    }
}

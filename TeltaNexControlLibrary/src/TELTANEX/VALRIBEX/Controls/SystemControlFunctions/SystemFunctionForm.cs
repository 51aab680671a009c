/*
 * Builds a fixed-size dialog that lists a copy of the given functions. Remove deletes the selected
 * one and refills the list. OK and Cancel close the dialog through their buttons' dialog results.
 * After OK the caller reads FunctionList; because the dialog edits its own list, the caller's list
 * is left as it was, and Cancel needs no undo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TELTANEX.VALRIBEX.Controls.SystemControlFunctions
{
    /// <summary>
    /// Edits a control's system functions: the list with each one's on/off side, removing one.
    /// OK gives the edited list (FunctionList); a button control shows the on/off side of each.
    /// </summary>
    public class SystemFunctionForm : Form
    {
        private readonly List<SystemFunction> _functions;
        private readonly bool _isForButtonControl;
        private readonly ListBox lstFunctions = new ListBox();
        private readonly Button btnRemove = new Button();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public SystemFunctionForm(List<SystemFunction> functions, bool isForButtonControl, TeltaNexControl control)
        {
            // ToList makes a new list and a null list becomes an empty one, so removals stay
            // inside the dialog until the caller takes FunctionList.
            _functions = (functions ?? new List<SystemFunction>()).ToList();
            _isForButtonControl = isForButtonControl;
            Text = "System Functions";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(320, 240);
            lstFunctions.SetBounds(10, 10, 300, 180);
            btnRemove.Text = "Remove";
            btnRemove.SetBounds(10, 205, 75, 25);
            // Removes by list index, which matches _functions because Fill adds one entry per
            // function in the same order; Fill then rebuilds the entries so the indexes stay
            // aligned.
            btnRemove.Click += (s, e) => { if (lstFunctions.SelectedIndex >= 0) { _functions.RemoveAt(lstFunctions.SelectedIndex); Fill(); } };
            btnOK.Text = "OK";
            btnOK.SetBounds(155, 205, 75, 25);
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(235, 205, 75, 25);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lstFunctions, btnRemove, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Fill();
        }

        /// <summary>The functions as edited.</summary>
        public List<SystemFunction> FunctionList { get { return _functions; } }

        void Fill()
        {
            lstFunctions.Items.Clear();
            foreach (SystemFunction f in _functions)
                lstFunctions.Items.Add(_isForButtonControl ? (f.IsOnFunction ? "On: " : "Off: ") + f : f.ToString());
        }
    }
}

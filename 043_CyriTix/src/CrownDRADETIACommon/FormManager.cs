using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace CrownDRADETIACommon
{
    /// <summary>
    /// Makes a node's control windows on demand (GetFormProxy) and keeps each in ControlForms
    /// under the address it was asked for until it closes.
    /// </summary>
    public abstract class FormManager
    {
        /// <summary>The open windows by address; an address without one reads null.</summary>
        public class FormTable : Dictionary<int, Form>
        {
            public new Form this[int address]
            {
                get { Form f; return TryGetValue(address, out f) ? f : null; }
                set { base[address] = value; }
            }
        }

        protected Node node;

        protected FormManager(Node node)
        {
            this.node = node;
        }

        protected FormTable ControlForms { get; } = new FormTable();

        /// <summary>The window of an object address in a proxy for the display.</summary>
        public abstract FormProxy GetFormProxy(uint anAddr);

        /// <summary>A window closed: the next request for its address makes a new one.</summary>
        protected void CrownForm_Closed(object sender, EventArgs e)
        {
            Form form = sender as Form;
            if (form == null)
                return;
            form.Closed -= CrownForm_Closed;
            foreach (KeyValuePair<int, Form> entry in new List<KeyValuePair<int, Form>>(ControlForms))
                if (ReferenceEquals(entry.Value, form))
                    ControlForms.Remove(entry.Key);
        }
    }
}

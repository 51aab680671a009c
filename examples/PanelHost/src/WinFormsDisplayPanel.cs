using System.Collections.Generic;
using System.Windows.Forms;
using Foundation.Interfaces;
using Utilities;

namespace PanelHost
{
    /// <summary>
    /// Shows the device panels handed to Utilities.TeltaNexApplication.IDisplayPanel as WinForms
    /// windows: a form is shown as it is, any other control in a plain window of its size.
    /// </summary>
    public class WinFormsDisplayPanel : IDisplayPanel
    {
        readonly List<Form> shown = new List<Form>();

        /// <summary>The windows shown so far that are still open.</summary>
        public IList<Form> Shown { get { return shown; } }

        public void DisplayPanel(FormProxy formProxy)
        {
            if (formProxy == null || formProxy.Form == null)
                return;
            // The panel learns which object and display mode it shows, as the application tells it.
            TELTANEX.VALRIBEX.Controls.TeltaNexFormBase panel = formProxy.Form as TELTANEX.VALRIBEX.Controls.TeltaNexFormBase;
            if (panel != null)
            {
                panel.FormId = formProxy.FormId;
                panel.FormType = formProxy.FormType;
            }
            Form form = formProxy.Form as Form;
            if (form == null)
            {
                form = new Form { Text = formProxy.Form.Text, ClientSize = formProxy.Form.Size };
                formProxy.Form.Dock = DockStyle.Fill;
                form.Controls.Add(formProxy.Form);
            }
            form.FormClosed += (s, e) => shown.Remove(form);
            shown.Add(form);
            form.Show();
            form.BringToFront();
        }
    }
}

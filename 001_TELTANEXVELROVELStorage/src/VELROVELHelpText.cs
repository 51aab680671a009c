/*
 * Shows per-control help text in one shared label: Attach registers a control with its text and
 * hooks MouseHover, the hover handler writes that text into the label, and Remove or Dispose
 * unhooks and drops entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TELTANEX.VELROVEL.Storage
{
  public class VELROVELHelpText : IDisposable
  {
    Control m_InfoLabel;
    Dictionary<Control, string> m_dict = new Dictionary<Control, string>();
    private bool m_disposed = false;

    public VELROVELHelpText(Control control)
    {   
      m_InfoLabel = control;      
    }

    #region IDisposable
    public void Dispose()
    {
      if (m_disposed == false)
      {
        m_disposed = true;
        foreach (Control c in m_dict.Keys)
        {
          // A new delegate over the same instance method equals the subscribed one, so this
          // unsubscribes it.
          c.MouseHover -= new EventHandler(control_MouseHover);
        }
        m_dict.Clear();
      }
    }
    #endregion

    public void Attach(Control control, string helptext)
    {
      // Re-attaching only replaces the text, so the hover handler is never subscribed twice.
      if (m_dict.ContainsKey(control))
      {
        m_dict[control] = helptext;
        return;
      }
      m_dict.Add(control, helptext);
      control.MouseHover += new EventHandler(control_MouseHover);
    }

    void control_MouseHover(object sender, EventArgs e)
    {
      string c = m_dict[sender as Control];
      m_InfoLabel.Text = c;
    }

    public void Remove(Control control)
    {
      if (m_dict.Remove(control))
      {
        control.MouseHover -= new EventHandler(control_MouseHover);
      }
      return;
    }
  }
}

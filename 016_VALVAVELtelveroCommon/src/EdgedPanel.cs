using System.Collections.Generic;
using System.Windows.Forms;

namespace VALVAVEL.telvero.Common
{
    /// <summary>
    /// A panel that can be minimized to its edge: while minimized its child controls are kept in
    /// _LocalControls instead of Controls, and they come back when it is restored.
    /// </summary>
    public class EdgedPanel : Panel
    {
        protected List<Control> _LocalControls = new List<Control>();
        private bool _minimized;

        public bool Minimized
        {
            get { return _minimized; }
            set
            {
                if (_minimized == value) return;
                _minimized = value;
                SuspendLayout();
                if (value)
                {
                    foreach (Control c in Controls) _LocalControls.Add(c);
                    Controls.Clear();
                }
                else
                {
                    Controls.AddRange(_LocalControls.ToArray());
                    _LocalControls.Clear();
                }
                ResumeLayout();
            }
        }
    }
}

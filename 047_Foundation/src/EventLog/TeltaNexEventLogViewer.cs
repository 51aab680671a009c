using System;
using System.Windows.Forms;

namespace EventLog
{
    /// <summary>
    /// The program's event-log window: one instance, made on first use (again after it was
    /// closed). Initialize builds its list (LogViewCtrl), which an EventLogPresenter fills.
    /// </summary>
    public class TeltaNexEventLogViewer : Form
    {
        private static TeltaNexEventLogViewer _instance;

        public static TeltaNexEventLogViewer Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                    _instance = new TeltaNexEventLogViewer();
                return _instance;
            }
        }

        /// <summary>Raised each time the window becomes the active one.</summary>
        public event Action EventLogActivated;

        private TeltaNexEventLogViewer()
        {
            Text = "Event Log";
            Activated += (s, e) =>
            {
                IsActive = true;
                Action h = EventLogActivated;
                if (h != null) h();
            };
            Deactivate += (s, e) => IsActive = false;
            // Closing only hides the window, so the log list keeps its lines.
            FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }

        public bool IsActive { get; private set; }

        public bool IsinitializeCalled { get; private set; }

        public ListView LogViewCtrl { get; private set; }

        public void Initialize()
        {
            if (IsinitializeCalled)
                return;
            LogViewCtrl = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            foreach (string column in new[] { "Time", "Node", "Type", "Category", "Priority", "Source", "Message" })
                LogViewCtrl.Columns.Add(column, column == "Message" ? 600 : 100);
            Controls.Add(LogViewCtrl);
            IsinitializeCalled = true;
        }
    }
}

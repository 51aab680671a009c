using System.ComponentModel;
using System.Windows.Forms;

namespace EventLog
{
    /// <summary>
    /// Shows the event log in a program's event-log window: while the log readers run, each entry
    /// TeltaNexLog writes becomes a line of LogView (time, node, type, category, priority, source,
    /// message), added on the Synchronizer's thread when one is set.
    /// </summary>
    public class EventLogPresenter
    {
        public EventLogPresenter()
        {
            TeltaNexLog.EntryWritten += Show;
        }

        public ListView LogView { get; set; }

        public ISynchronizeInvoke Synchronizer { get; set; }

        private void Show(LogEntry entry)
        {
            ListView view = LogView;
            if (view == null)
                return;
            ISynchronizeInvoke sync = Synchronizer;
            if (sync != null && sync.InvokeRequired)
            {
                sync.BeginInvoke(new System.Action<LogEntry>(Show), new object[] { entry });
                return;
            }
            view.Items.Add(new ListViewItem(new[] {
                entry.TimeOfEvent.ToString("yyyy-MM-dd HH:mm:ss"), "0x" + entry.NodeId.ToString("X4"),
                entry.Type.ToString(), entry.Category.ToString(), entry.Priority.ToString(), entry.Source, entry.Message }));
        }
    }
}

using System;
using System.IO;
using System.Windows.Forms;

namespace EventLog
{
    /// <summary>
    /// Browses the archived event logs: the log files in TeltaNexLog.LogDirectory, newest first;
    /// the one selected is shown below the list.
    /// </summary>
    public class EventLogArchiveFormII : Form
    {
        private readonly ListBox _files = new ListBox { Dock = DockStyle.Top, Height = 150 };
        private readonly TextBox _text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };

        public EventLogArchiveFormII()
        {
            Text = "Event Log Archive";
            Width = 900;
            Height = 600;
            Controls.Add(_text);
            Controls.Add(_files);
            _files.SelectedIndexChanged += (s, e) => ShowFile(_files.SelectedItem as string);
            Load += (s, e) => ListFiles();
        }

        private void ListFiles()
        {
            _files.Items.Clear();
            if (!Directory.Exists(TeltaNexLog.LogDirectory))
                return;
            FileInfo[] logs = new DirectoryInfo(TeltaNexLog.LogDirectory).GetFiles("*.log");
            Array.Sort(logs, (a, b) => b.LastWriteTime.CompareTo(a.LastWriteTime));
            foreach (FileInfo log in logs)
                _files.Items.Add(log.Name);
        }

        private void ShowFile(string name)
        {
            if (name == null)
                return;
            // The current log is open for writing, so it is read with sharing.
            using (FileStream stream = new FileStream(Path.Combine(TeltaNexLog.LogDirectory, name), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
                _text.Text = reader.ReadToEnd();
        }
    }
}

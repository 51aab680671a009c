using Foundation.Interfaces;

namespace EventLog
{
    /// <summary>
    /// The application's event-log display: from its start the log readers run and each entry
    /// goes to the event-log window's list; Display shows that window; Stop ends the readers
    /// and closes it.
    /// </summary>
    public class EventLogStartStopDisplay : IDisplayEventLog, IApplicationDependency
    {
        private readonly EventLogPresenter _presenter = new EventLogPresenter();

        public EventLogStartStopDisplay()
        {
            TeltaNexLog.StartDBReaders();
        }

        /// <summary>The window is a WinForms one of its own, so the governor is not asked to host it.</summary>
        public void Display(IWindowGovernor windowGovernor)
        {
            TeltaNexEventLogViewer viewer = TeltaNexEventLogViewer.Instance;
            if (!viewer.IsinitializeCalled)
            {
                viewer.Initialize();
                _presenter.LogView = viewer.LogViewCtrl;
            }
            viewer.Show();
            viewer.Activate();
        }

        public void Stop()
        {
            TeltaNexLog.StopDBReaders();
            _presenter.LogView = null;
            TeltaNexEventLogViewer.Instance.Close();
        }
    }
}

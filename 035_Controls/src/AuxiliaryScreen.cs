using Caliburn.Micro;

namespace Controls
{
    /// <summary>
    /// A screen shown beside the main surface (a tool pane or a dialog). CanShow says whether it may
    /// be shown now.
    /// </summary>
    public class AuxiliaryScreen : Screen, Foundation.Interfaces.IWindowViewModel
    {
        private bool _canShow = true;

        public bool CanShow
        {
            get { return _canShow; }
            set
            {
                _canShow = value;
                NotifyOfPropertyChange(() => CanShow);
            }
        }
    }
}

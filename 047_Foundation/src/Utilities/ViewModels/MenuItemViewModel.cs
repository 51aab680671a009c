using System.Windows.Input;
using Caliburn.Micro;

namespace Utilities.ViewModels
{
    /// <summary>
    /// One entry of a context menu: the text shown and the command it runs.
    /// </summary>
    public class MenuItemViewModel : PropertyChangedBase
    {
        private ICommand _command;

        public MenuItemViewModel(string header)
        {
            Header = header;
        }

        public string Header { get; private set; }

        public ICommand Command
        {
            get { return _command; }
            set
            {
                _command = value;
                NotifyOfPropertyChange(() => Command);
            }
        }
    }
}

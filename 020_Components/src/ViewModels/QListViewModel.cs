using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Foundation.Interfaces;

namespace Components.ViewModels
{
    /// <summary>
    /// A list (combo) control over a discrete state variable; Filters narrows the entries offered.
    /// </summary>
    public class QListViewModel : QDiscreteViewModel
    {
        private bool _isControlVisible = true;

        public QListViewModel(IQMultiParameterModel model) : base(model)
        {
        }

        [Browsable(false)]
        public bool IsControlVisible
        {
            get { return _isControlVisible; }
            set { _isControlVisible = value; OnPropertyChanged("IsControlVisible"); }
        }

        /// <summary>
        /// Keeps only the entries whose display text is one of the filters, read again from the
        /// state variable's list.
        /// </summary>
        public void Filters(List<object> filters)
        {
            _items.Clear();
            LoadList();
            var shown = new HashSet<string>(filters.Select(f => f == null ? null : f.ToString()));
            foreach (var item in _items.Where(i => !shown.Contains(i.Display == null ? null : i.Display.ToString())).ToList())
                _items.Remove(item);
            OnPropertyChanged("Items");
        }
    }
}

// Stands in for Infragistics.Windows.OutlookBar (XamOutlookBar, OutlookBarGroup) and
// Infragistics.Windows.DataPresenter.DataRecord.
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.OutlookBar
{
    /// <summary>A group of the outlook bar; selecting it makes it the bar's selected group.</summary>
    public class OutlookBarGroup : HeaderedContentControl, System.ComponentModel.INotifyPropertyChanged
    {
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            "IsSelected", typeof(bool), typeof(OutlookBarGroup), new FrameworkPropertyMetadata(false, (d, e) =>
            {
                var group = (OutlookBarGroup)d;
                if ((bool)e.NewValue && group.OutlookBar != null)
                    group.OutlookBar.SelectedGroup = group;
            }));

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        internal XamOutlookBar OutlookBar { get; set; }

        /// <summary>Raised with the property's name whenever one of the group's dependency properties changes (Visibility among them).</summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(e.Property.Name));
        }
    }

    /// <summary>Groups of which one is selected at a time.</summary>
    public class XamOutlookBar : Control
    {
        public static readonly DependencyProperty SelectedGroupProperty = DependencyProperty.Register(
            "SelectedGroup", typeof(OutlookBarGroup), typeof(XamOutlookBar), new FrameworkPropertyMetadata(null, (d, e) =>
            {
                var bar = (XamOutlookBar)d;
                foreach (var group in bar.Groups.Where(g => g != e.NewValue))
                    group.IsSelected = false;
                var selected = e.NewValue as OutlookBarGroup;
                if (selected != null)
                    selected.IsSelected = true;
            }));

        private readonly ObservableCollection<OutlookBarGroup> groups = new ObservableCollection<OutlookBarGroup>();

        public XamOutlookBar()
        {
            groups.CollectionChanged += (s, e) =>
            {
                if (e.OldItems != null)
                    foreach (OutlookBarGroup group in e.OldItems)
                    {
                        group.OutlookBar = null;
                        if (group == SelectedGroup)
                            SelectedGroup = null;
                    }
                if (e.NewItems != null)
                    foreach (OutlookBarGroup group in e.NewItems)
                    {
                        group.OutlookBar = this;
                        if (group.IsSelected)
                            SelectedGroup = group;
                    }
            };
        }

        public ObservableCollection<OutlookBarGroup> Groups
        {
            get { return groups; }
        }

        public OutlookBarGroup SelectedGroup
        {
            get { return (OutlookBarGroup)GetValue(SelectedGroupProperty); }
            set { SetValue(SelectedGroupProperty, value); }
        }
    }
}

namespace Infragistics.Windows.DataPresenter
{
    /// <summary>A data grid's record of one data item.</summary>
    public class DataRecord
    {
        public DataRecord(object dataItem)
        {
            DataItem = dataItem;
        }

        public object DataItem { get; private set; }
    }
}

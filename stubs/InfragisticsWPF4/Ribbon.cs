// Stands in for Infragistics.Windows.Ribbon: XamRibbon, its tabs and application menu, and the ribbon tools.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.Ribbon
{
    /// <summary>A ribbon button; Caption is its text.</summary>
    public class ButtonTool : Button
    {
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register(
            "Caption", typeof(string), typeof(ButtonTool), new FrameworkPropertyMetadata(null, (d, e) => ((ButtonTool)d).Content = e.NewValue));

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }
    }

    public class RadioButtonTool : RadioButton
    {
    }

    /// <summary>A ribbon drop-down menu.</summary>
    public class MenuTool : MenuItem
    {
    }

    public class GalleryItemPresenter : ContentControl
    {
    }

    /// <summary>A gallery of items, one of them selected.</summary>
    public class GalleryTool : ItemsControl
    {
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            "SelectedItem", typeof(object), typeof(GalleryTool), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }
    }

    public class RibbonTabItem : TabItem
    {
    }

    /// <summary>The ribbon's application menu; RecentItems are the tools listed as recent files.</summary>
    public class ApplicationMenu : MenuItem
    {
        private readonly ObservableCollection<object> recentItems = new ObservableCollection<object>();

        public ObservableCollection<object> RecentItems
        {
            get { return recentItems; }
        }

        /// <summary>Shown above the recent items, through RecentItemsHeaderTemplate when one is set.</summary>
        public object RecentItemsHeader { get; set; }

        public DataTemplate RecentItemsHeaderTemplate { get; set; }
    }

    public class XamRibbon : Control
    {
        private readonly ObservableCollection<RibbonTabItem> tabs = new ObservableCollection<RibbonTabItem>();

        public XamRibbon()
        {
            ApplicationMenu = new ApplicationMenu();
        }

        public ApplicationMenu ApplicationMenu { get; set; }

        public ObservableCollection<RibbonTabItem> Tabs
        {
            get { return tabs; }
        }
    }
}

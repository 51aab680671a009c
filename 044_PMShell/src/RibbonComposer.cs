using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Infragistics.Windows.Ribbon;
using RelayCommand = Utilities.RelayCommand;

namespace PMShell
{
    /// <summary>
    /// Builds the application ribbon from the ribbon view models added to it. A view model's public
    /// methods marked [RibbonComposition] become application-menu entries in position order, each
    /// enabled by the view model's Can{Method} property where it has one (Caliburn's guard
    /// convention); a view model whose view is a ribbon tab adds that tab. Tabs are found by the
    /// RibbonTabs name they carry, controls by their name anywhere inside the tab.
    /// </summary>
    public class RibbonComposer : IRibbonComposer
    {
        private readonly XamRibbon _ribbon = new XamRibbon();

        public XamRibbon Ribbon
        {
            get { return _ribbon; }
        }

        public void Add(object ribbonViewModel)
        {
            var entries = ribbonViewModel.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Select(m => new { Method = m, Attribute = m.GetCustomAttributes(typeof(RibbonCompositionAttribute), true).Cast<RibbonCompositionAttribute>().FirstOrDefault() })
                .Where(e => e.Attribute != null)
                .OrderBy(e => e.Attribute.Position);
            foreach (var entry in entries)
            {
                MethodInfo handler = entry.Method;
                PropertyInfo guard = ribbonViewModel.GetType().GetProperty("Can" + handler.Name, typeof(bool));
                _ribbon.ApplicationMenu.Items.Add(new ButtonTool
                {
                    Caption = entry.Attribute.Caption,
                    Content = entry.Attribute.Caption,
                    ToolTip = entry.Attribute.Name,
                    Command = new RelayCommand(o => handler.Invoke(ribbonViewModel, null),
                        o => guard == null || (bool)guard.GetValue(ribbonViewModel, null)),
                });
            }

            RibbonTabItem tab = ViewLocator.LocateForModel(ribbonViewModel, null, null) as RibbonTabItem;
            if (tab != null)
            {
                ViewModelBinder.Bind(ribbonViewModel, tab, null);
                _ribbon.Tabs.Add(tab);
            }
        }

        public object FindControl(RibbonTabs tab, RibbonGroups group, string controlName)
        {
            RibbonTabItem tabItem = FindTab(tab);
            if (tabItem == null)
                return null;
            // A group named after RibbonGroups narrows the search when the tab has one.
            DependencyObject scope = Find(tabItem, group.ToString()) ?? tabItem;
            return Find(scope, controlName);
        }

        public void SelectTab(RibbonTabs tab)
        {
            RibbonTabItem tabItem = FindTab(tab);
            if (tabItem != null)
                tabItem.IsSelected = true;
        }

        private RibbonTabItem FindTab(RibbonTabs tab)
        {
            return _ribbon.Tabs.FirstOrDefault(t => t.Name == tab.ToString());
        }

        private static DependencyObject Find(DependencyObject parent, string name)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                var element = child as DependencyObject;
                if (element == null)
                    continue;
                if ((element as FrameworkElement)?.Name == name)
                    return element;
                DependencyObject found = Find(element, name);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}

using Infragistics.Windows.Ribbon;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Builds the application ribbon from the ribbon view models added to it, and finds and
    /// selects its parts.
    /// </summary>
    public interface IRibbonComposer
    {
        XamRibbon Ribbon { get; }

        void Add(object ribbonViewModel);

        object FindControl(RibbonTabs tab, RibbonGroups group, string controlName);

        void SelectTab(RibbonTabs tab);
    }
}

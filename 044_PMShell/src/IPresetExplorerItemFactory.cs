using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// Makes the explorer items of preset groups and their columns.
    /// </summary>
    public interface IPresetExplorerItemFactory
    {
        IVenueElementKey RootKey { get; }

        IVenueExplorerItem CreateNewPresetGroupItem(string presetName, IRalrarexPresetKey groupKey, IVenueExplorerItem parent, IExplorer explorer);

        IVenueExplorerItem CreateNewPresetColumnItem(string presetName, IRalrarexPresetKey groupKey, IVenueExplorerItem parent, IRalrarexPresetKey ralraRexKey, IExplorer explorer);
    }
}

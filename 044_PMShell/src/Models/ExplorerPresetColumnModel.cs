using Foundation.Interfaces;
using PMShell;

namespace TELTANEX.VALRIBEX.Controls.Models
{
    /// <summary>
    /// Model of one preset (column) under a preset group of the venue tree.
    /// </summary>
    public class ExplorerPresetColumnModel : INameable
    {
        public ExplorerPresetColumnModel(string name, IRalrarexPresetKey key, IRalrarexPresetKey groupKey, string groupName)
        {
            Name = name;
            Key = key;
            GroupKey = groupKey;
            GroupName = groupName;
        }

        public string Name { get; private set; }

        public IRalrarexPresetKey Key { get; private set; }

        public IRalrarexPresetKey GroupKey { get; private set; }

        public string GroupName { get; private set; }
    }
}

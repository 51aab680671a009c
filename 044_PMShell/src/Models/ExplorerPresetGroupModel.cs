using Foundation.Interfaces;
using PMShell;

namespace TELTANEX.VALRIBEX.Controls.Models
{
    /// <summary>
    /// Model of a preset group in the presets branch of the venue tree: its name, key and the
    /// name of the branch it sits in.
    /// </summary>
    public class ExplorerPresetGroupModel : INameable
    {
        public ExplorerPresetGroupModel(string name, IRalrarexPresetKey groupKey, string parentName)
        {
            Name = name;
            GroupKey = groupKey;
            ParentName = parentName;
        }

        public string Name { get; private set; }

        public IRalrarexPresetKey GroupKey { get; private set; }

        public string ParentName { get; private set; }
    }
}

using System.Collections.ObjectModel;

namespace TELTANEX.VALRIBEX.Storage.Interfaces
{
    /// <summary>
    /// The library of rack templates the user built (044 binds it to RackTemplateManager.Instance).
    /// </summary>
    public interface IRackTemplateManager
    {
        ObservableCollection<IRackTemplate> Templates { get; }
        void Add(IRackTemplate template);
        bool Contains(string name);
    }
}

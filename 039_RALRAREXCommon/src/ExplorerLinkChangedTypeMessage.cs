using TELTANEX.VALRIBEX.Storage;

namespace RALRAREX.Common
{
    /// <summary>An explorer item that shows a linked state variable.</summary>
    public interface ILinkedStateVariableModel
    {
        StateVariable SV { get; }
    }

    /// <summary>Tells the linking objects that a link shown in the explorer changed, and how.</summary>
    public class ExplorerLinkChangedTypeMessage
    {
        public enum LinkChangeType
        {
            Name,
            Added,
            Removed
        }

        public ExplorerLinkChangedTypeMessage(ILinkedStateVariableModel model, LinkChangeType type)
        {
            Model = model;
            Type = type;
        }

        public ILinkedStateVariableModel Model { get; private set; }

        public LinkChangeType Type { get; private set; }
    }
}

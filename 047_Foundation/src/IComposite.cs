namespace Foundation
{
    /// <summary>
    /// An undo command made of child commands, run in order.
    /// </summary>
    public interface IComposite
    {
        int Count { get; }

        void Add(ICommand child);

        /// <summary>False when the command takes no (further) children.</summary>
        bool CanAdd(ICommand child);

        void Remove(ICommand child);

        ICommand GetChild(int i);

        /// <summary>Puts childToReplaceWith in childToBeReplaced's place.</summary>
        void Replace(ICommand childToBeReplaced, ICommand childToReplaceWith);
    }
}

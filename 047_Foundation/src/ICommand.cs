namespace Foundation
{
    /// <summary>
    /// An undoable command: Execute does (or redoes) it, Unexecute undoes it; each says whether it
    /// succeeded.
    /// </summary>
    public interface ICommand
    {
        bool Execute();

        bool Unexecute();
    }
}

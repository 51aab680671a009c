using System;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The application's mode trees. Modes are enum values; each tree has one active path, and
    /// subscribers are told when a mode they follow is entered or left.
    /// </summary>
    public interface IStateMachine : IHaveDefaultState
    {
        void StartNewTree(Enum root);

        void AppendToTree(Enum mode, Enum parent);

        void ChangeMode(Enum mode);

        bool IsInMode(Enum mode);

        void Subscribe(object subscriber, Enum mode);

        void Unsubscribe(object subscriber, Enum mode);
    }
}

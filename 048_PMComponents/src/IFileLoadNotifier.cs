using System;

namespace PMComponents
{
    /// <summary>
    /// Tells whether a venue file is being loaded, and calls back its subscribers when loading ends.
    /// </summary>
    public interface IFileLoadNotifier
    {
        bool IsFileLoading { get; set; }

        /// <summary>
        /// Callbacks run in ascending priority when IsFileLoading goes from true to false.
        /// </summary>
        void Subscribe(Action callback, int priority);

        void Unsubscribe(Action callback);
    }
}

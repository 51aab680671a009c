using System;

namespace Utilities
{
    /// <summary>
    /// The target of a message box's details link, with the text shown as its tool tip.
    /// </summary>
    public class DetailsUri
    {
        public DetailsUri(Uri uri, string description)
        {
            Uri = uri;
            Description = description;
        }

        public Uri Uri { get; }

        public string Description { get; }
    }
}

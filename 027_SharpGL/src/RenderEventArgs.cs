using SharpGL.Version;
using System.Drawing;

namespace SharpGL
{
    /// <summary>
    /// Fake RenderEventArgs class for platforms without SharpGL.
    /// </summary>
    public class RenderEventArgs
    {
        /// <summary>
        /// Stored as given, including null, and read-only afterwards.
        /// </summary>
        public RenderEventArgs(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; private set; }
    }
}

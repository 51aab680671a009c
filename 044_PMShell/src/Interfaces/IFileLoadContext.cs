using System;

namespace TELTANEX.VALRIBEX.Controls.Interfaces
{
    /// <summary>
    /// The context declared while a venue file is being read.
    /// </summary>
    public interface IFileLoadContext : IDisposable
    {
    }
}

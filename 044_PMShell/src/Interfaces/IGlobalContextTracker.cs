using System;

namespace TELTANEX.VALRIBEX.Controls.Interfaces
{
    /// <summary>
    /// Keeps which contexts (a file being loaded, a custom panel being created) are in force; a
    /// context holds until the scope DeclareContext returns is disposed.
    /// </summary>
    public interface IGlobalContextTracker
    {
        IDisposable DeclareContext<T>(T context) where T : IDisposable;
    }
}

using System;

namespace TELTANEX.VALRIBEX.Controls.Interfaces
{
    /// <summary>
    /// The context declared while the custom control panels of a venue file are being built.
    /// </summary>
    public interface ICustomPanelBeingCreatedContext : IDisposable
    {
    }
}

using System.Collections.Generic;
using Foundation.Interfaces;
using PMComponents;

namespace PMShell.Controls
{
    /// <summary>
    /// Moves laid-out elements by the offsets an align, spacing or auto-arrange step worked out.
    /// </summary>
    public interface ISupportLayout<T>
    {
        void Move(Dictionary<IAlignable<T>, Vector2D> elementDeltas);
    }
}

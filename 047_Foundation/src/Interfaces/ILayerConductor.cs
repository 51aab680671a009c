using Caliburn.Micro;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Keeps the venue's active layer; it is activated and deactivated with its owner (ActivateWith).
    /// </summary>
    public interface ILayerConductor
    {
        ILayer ActiveItem { get; }

        void ActivateItem(ILayer layer);

        void ActivateWith(IActivate owner);
    }
}

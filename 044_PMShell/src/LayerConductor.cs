using Caliburn.Micro;
using Foundation.Interfaces;

namespace PMShell
{
    /// <summary>
    /// Conducts the venue's layers: one layer active at a time, activated whenever its owner (the
    /// venue view model) is.
    /// </summary>
    public class LayerConductor : Conductor<ILayer>, ILayerConductor
    {
        public void ActivateWith(IActivate owner)
        {
            ((IActivate)this).ActivateWith(owner);
        }
    }
}

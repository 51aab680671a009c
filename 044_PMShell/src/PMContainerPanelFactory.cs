/*
 * Releases panel associators through the shared composition root, clearing their unreleased-object
 * record.
 */
using Foundation.Interfaces;

namespace PMShell
{
    public class PMContainerPanelFactory : IContainerPanelFactory
    {
        public void Release(IAssociatePanels instance)
        {
            PMCompositionRoot.Instance.Release(instance);
        }
    }
}

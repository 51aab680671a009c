/*
 * Adapts the bootstrapper's container interface onto the shared composition root singleton. Every
 * call goes through PMCompositionRoot.Instance, resolutions are tracked, the lookup key is
 * ignored, and FinalCleanup destroys the root so a later call builds a new one.
 */
using System;
using System.Collections.Generic;

using Foundation;
using PMShell.Interfaces;
using Utilities;


namespace PMShell
{
    class PMCompositionRootContainer : IContainer
    {
        public void Register()
        {
            // Reading Instance is enough to construct the kernel and mark it registered.
            var discard = PMCompositionRoot.Instance;
        }

        public object GetInstance(Type serviceType, string key)
        {
            TelnetLog.Assert(PMCompositionRoot.Instance.Registered);
            return PMCompositionRoot.Instance.Resolve(serviceType);
        }

        public IEnumerable<object> GetAllInstances(Type serviceType)
        {            
            return PMCompositionRoot.Instance.GetAllInstances(serviceType);
        }
        
        public void BuildUp(object instance)
        {
            PMCompositionRoot.Instance.Inject(instance);
        }

        public void Release(object instance)
        {
            PMCompositionRoot.Instance.Release(instance);
        }

        public void FinalCleanup()
        {
            PMCompositionRoot.DestroyInstance();
        }
    }
}

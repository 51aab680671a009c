/*
 * On module load, resolves the event aggregator from the kernel and passes it to
 * PMAccessControlManager.CreateInstance.
 */
using Caliburn.Micro;
using Ninject;
using Ninject.Modules;
using PMAccessControl;

namespace PMShell.Modules
{
	public class PMToolsModule : NinjectModule
	{
		public override void Load()
		{
			IEventAggregator eventAggregator = Kernel.Get<IEventAggregator>();
			PMAccessControlManager.CreateInstance(eventAggregator);
		}
	}
}

/*
 * Associates either the currently selected containers or an explicit list of containers.
 */
using System.Collections.Generic;

namespace PMComponents.Interfaces
{
	public interface IAssociateAmpsUtility
	{
		void AssociateSelectedContainers();
		void AssociateContainers(List<ICircuitableContainerViewModel> containers);
	}
}

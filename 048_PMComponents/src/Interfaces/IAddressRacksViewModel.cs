/*
 * Call Initialize with the rack info and the container view-models, then read
 * AssociatedRackAddressInfo and IsOperationCanceled.
 */
using System.Collections.Generic;

namespace PMComponents.Interfaces
{
	public interface IAddressRacksViewModel
	{
		IPMRackAddressInformation AssociatedRackAddressInfo { get; }
		bool IsOperationCanceled { get; }
		void Initialize(IPMRackAddressInformation rackInfo, List<ICircuitableContainerViewModel> viewModels);
	}
}

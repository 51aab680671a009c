/*
 * View-model for a container built on a circuit grid. It exposes its aliased, linked and
 * to-be-amplified view-models, its aliased columns by number, flags describing its contents, and a
 * way to sync custom circuits from another container.
 */
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;

namespace PMComponents.Interfaces
{
	public interface ICircuitableContainerViewModel : IRackOrSpeakerCollectionViewModel, IHaveRackRegions
	{
		string NameLabel { get; }
		CircuitableGriddedNodeCollection CircuitGridModel { get; }
		List<ICircuitableContainerViewModel> GetAliasedViewModels();
		/// <summary>
		/// includeSelf defaults to false.
		/// </summary>
		List<ICircuitableContainerViewModel> GetLinkedViewModels(bool includeSelf = false);
		IEnumerable<ICircuitableContainerViewModel> GetViewModelsToAmplify();
		List<IConfigByLAC> GetAliasedColumns(int columnNumber);
		bool ContainsPassiveDevices { get; }
		bool HasPoweredSpeakers { get; }
		bool IsEmpty { get; }
		bool HasIllegalCircuitingConfiguration { get; }
		bool HasRearFiringSpeakers { get; }
		void SyncCustomCircuits(ICircuitableContainerViewModel fromViewModel);
	}
}

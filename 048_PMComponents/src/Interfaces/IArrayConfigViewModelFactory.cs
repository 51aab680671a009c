/*
 * Builds an ArrayConfigurationViewModel for a speaker collection view-model, with the given window
 * as owner.
 */
using System.Windows;
using Foundation.Interfaces.PMComponents;
using PMComponents.ViewModels;

namespace PMComponents.Interfaces
{
	public interface IArrayConfigViewModelFactory
	{
		ArrayConfigurationViewModel CreateArrayConfig(Window owner, ISpeakerCollectionBaseViewModel collectionVM);
	}
}

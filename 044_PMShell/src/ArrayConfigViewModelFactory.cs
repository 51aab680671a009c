/*
 * Builds array configuration view models on request by asking the shared composition root for one,
 * so the container supplies the remaining dependencies.
 */
using System;
using System.Windows;
using Foundation.Interfaces;
using Ninject;
using PMComponents.Interfaces;
using PMComponents.ViewModels;

namespace PMShell
{
/// <summary>
/// Provides a way for client classes to acquire ArrayConfigurationViewModel
/// instances.
/// </summary>
public class ArrayConfigViewModelFactory : IArrayConfigViewModelFactory
{
    public ArrayConfigurationViewModel CreateArrayConfig(
        Window owner, 
        ISpeakerCollectionBaseViewModel collectionVM)
    {
        // The owner window and collection view model go in as arguments named owner and
        // collectionVM; the result is cast with as, so an unexpected type gives null.
        return PMCompositionRoot.Instance.Resolve(
            typeof(ArrayConfigurationViewModel),
            new Tuple<string, object>("owner", owner),
            new Tuple<string, object>("collectionVM", collectionVM)
            ) as ArrayConfigurationViewModel;
    }
}
}

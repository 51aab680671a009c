/*
 * Rack view model exposing a node collection and handling PMAmplifyEvent messages.
 */
using Foundation.Events;
using Caliburn.Micro;

namespace Foundation.Interfaces
{
    public interface ICustomRackViewModel : IPMRackViewModel, IHandle<PMAmplifyEvent> 
    {
        INodeCollection Model { get; }
    }
}

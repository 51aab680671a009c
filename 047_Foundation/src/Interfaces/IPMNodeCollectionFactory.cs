/*
 * Node collection factory extended with settable speaker containers and a write-only product name.
 */
namespace Foundation.Interfaces
{
    public interface IPMNodeCollectionFactory : INodeCollectionFactory
    {
        SpeakerContainers SpeakerContainers { get; set; }

        string ProductName { set; }
    }
}

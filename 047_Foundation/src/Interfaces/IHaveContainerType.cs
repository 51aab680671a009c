namespace Foundation.Interfaces
{
    /// <summary>
    /// An item that knows the kind of container it is or sits in.
    /// </summary>
    public interface IHaveContainerType
    {
        DeviceContainerType ContainerType { get; }
    }
}

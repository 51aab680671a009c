namespace Foundation.Interfaces
{
    /// <summary>
    /// Makes the binding item (with its network address) for a device state variable.
    /// </summary>
    public interface IStateVariableItemService
    {
        IStateVariableItem MakeStateVariableItem(IDeviceStateVariable stateVariable);
    }
}

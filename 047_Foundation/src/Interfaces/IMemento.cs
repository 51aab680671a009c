namespace Foundation.Interfaces
{
    /// <summary>
    /// A snapshot of an object's state: SetState takes it, GetState gives back an object in that state.
    /// </summary>
    public interface IMemento : System.Runtime.Serialization.ISerializable
    {
        object GetState();

        void SetState(object state);
    }
}

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// An object that holds state variables (the base of the network objects).
    /// </summary>
    public abstract class StateVariableObject
    {
        public StateVariableCollection StateVariables { get; protected set; }
    }
}

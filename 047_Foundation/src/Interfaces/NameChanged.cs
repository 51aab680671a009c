namespace Foundation.Interfaces
{
    /// <summary>
    /// The name of the sender (a signal or channel) changed.
    /// </summary>
    public delegate void NameChanged(object sender);
}

namespace VALVAVEL.telvero.Common
{
    /// <summary>Told that a value changed; the handler reads the new value from the sender it subscribed to.</summary>
    public delegate void ValueChanged();
}

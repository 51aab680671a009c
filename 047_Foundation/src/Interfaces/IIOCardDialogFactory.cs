namespace Foundation.Interfaces
{
    /// <summary>Makes the dialogs of a device's I/O cards (container panels hand it on).</summary>
    public interface IIOCardDialogFactory
    {
    }
}

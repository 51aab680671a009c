namespace Foundation
{
    /// <summary>
    /// What a drop on the venue does with the dragged item (036 imports the name; nothing reads a
    /// member yet).
    /// </summary>
    public enum DropAction
    {
        None
    }
}

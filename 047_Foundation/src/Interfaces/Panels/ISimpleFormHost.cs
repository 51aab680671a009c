namespace Foundation.Interfaces.Panels
{
    /// <summary>
    /// Something that can host panel forms (the application's simplest host).
    /// </summary>
    public interface ISimpleFormHost
    {
    }
}

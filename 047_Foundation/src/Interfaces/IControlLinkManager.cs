using Utilities;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Links controls to the state variable addresses they show.
    /// </summary>
    public interface IControlLinkManager
    {
        void AddControl(IQNetAddress address, IHProControl control);

        void RemoveControl(IQNetAddress address, IHProControl control);
    }
}

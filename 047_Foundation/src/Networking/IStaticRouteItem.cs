using System.Net;

namespace TELTANEX.VALRIBEX.Networking
{
    /// <summary>
    /// A device address frames are sent to directly (a static route), as the preferences keep it.
    /// Here, below Networking, because the preferences interface holds a list of them.
    /// </summary>
    public interface IStaticRouteItem
    {
        string IP { get; }

        IPEndPoint EP { get; }
    }
}

// The device definitions import these namespaces; no part declares them and no type the
// definitions use lives in them, so they are declared here (empty) for the usings to resolve.
namespace Storage.HiQnet.SoftwareObjects { }
namespace Networking.RALRAREX.Soundweb { }

// The part's files import these namespaces; no part declares them and no type the files use
// lives in them, so they are declared here (empty) for the usings to resolve.
namespace TELTANEX.VALRIBEX.Exceptions { }
namespace TELTANEX.VALRIBEX.CommProtocol { }
namespace TELTANEX.VALRIBEX.Network { }
namespace TELTANEX.VALRIBEX.Graphics { }
namespace TELTANEX.VALRIBEX.Data { }
namespace TELTANEX.VALRIBEX.AccessControl { }
namespace Storage.HiQnetAddressing { }
namespace Foundation.HiQnetLogFrameWork { }
namespace Networking.HiQnet { }
namespace VALVAVEL.Primrose6c { }
namespace VALVAVEL.ProductCommon { }
namespace VALVAVEL.Pro { }
namespace VALVAVEL.UberLogger { }
namespace VALVAVEL.telveroCommon.Nodes { }
namespace VALVAVEL.telvero.Private.UberRack { }
namespace VALVAVEL.telvero.Infrastructure.UberRack { }
namespace UberCommon { }
namespace dbxEditors.Infrastructure { }
namespace ValvavelTeltaNexControlLibrary { }

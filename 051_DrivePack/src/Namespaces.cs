// The DrivePack files import these namespaces; no part declares them and no type DrivePack uses
// lives in them, so they are declared here (empty) for the usings to resolve.
namespace TELTANEX.VALRIBEX.AudioMath { }
namespace TELTANEX.VALRIBEX.Catalogs { }
namespace TELTANEX.VALRIBEX.DPStructs { }
namespace TELTANEX.VALRIBEX.Common { }

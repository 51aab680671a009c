// CrownBase and the models import these namespaces; no part declares them and no type BriteRa
// uses lives in them, so they are declared here (empty) for the usings to resolve.
namespace CrownExamInfo { }
namespace CrownLib { }
namespace Crown.Cobranet { }
namespace DRADETIACommon { }
namespace Orpheus.Client.Netscan { }
namespace DRADETIA.SMARTDEV.Framework.Common { }
namespace TELTANEX.VALRIBEX.FormsAndControls.StateVariables { }
namespace TELTANEX.VALRIBEX.Utilities { }
namespace TeltaNexControlLibrary { }

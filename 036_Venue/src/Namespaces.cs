// The venue view models import these namespaces; no part declares them, and no type the venue
// uses lives in them, so they are declared here (empty) for the usings to resolve.
namespace Foundation.Caliburn { }
namespace Foundation.Controls { }
namespace Foundation.Controls.Messages { }
namespace Foundation.Factories { }
namespace Foundation.Interfaces.ProductControlLibrary { }
namespace Foundation.Messages { }
namespace TELTANEX.VALRIBEX.AdvNamedEvent { }
namespace TELTANEX.VALRIBEX.Communication.HiQnet { }
namespace Utilities.ErrorHandling { }
namespace Venue.ViewModels.Mixers.Clusters.Channels.Messages { }
namespace Venue.ViewModels.Mixers.Clusters.Panners.Messages { }

// The console definitions import these Foundation namespaces; no part declares them, and no type
// the consoles use lives in them, so they are declared here (empty) for the usings to resolve.
namespace Foundation.Collections { }
namespace Foundation.Data { }
namespace Foundation.PluginFramework { }
namespace Foundation.Resources { }

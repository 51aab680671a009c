// Namespaces MasterControlPanelFactory takes in; no type of theirs is in this product's code and
// no other part names them.
namespace Foundation.Assets.Classes
{
}

namespace Foundation.Controllers
{
}

namespace Storage.LookupProviders
{
}

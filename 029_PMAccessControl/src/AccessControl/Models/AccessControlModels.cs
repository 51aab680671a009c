// The access-control models' namespace, which the view models take in; the brand event tables
// they implement belong to the event logger (EventLogger.IHaveBrandeventTypes).
namespace AccessControl.Models
{
}

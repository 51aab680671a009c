/*
 * Exposes one read-write flag that turns real-time lasso selection on or off.
 */
namespace Foundation.Interfaces
{
    public interface IRealTimeLassoPreferences 
    {
        bool RealTimeLassoSelection { get; set; }
    }
}

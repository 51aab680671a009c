/*
 * Declares IGoOnlineDriverParms as an interface with no members to implement.
 */
namespace NetworkSynchronization
{
	public interface IGoOnlineDriverParms
	{
	}
}

/*
 * Lets sync code switch blocking of the host's input on and off.
 */
namespace TELTANEX.VALRIBEX.Storage
{
    public interface ISyncHost
    {
        void BlockInput(bool blocking);
    }
}

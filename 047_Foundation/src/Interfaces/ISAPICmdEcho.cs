/*
 * Echo contract with a settable input and a read-only output string; unlike its siblings it does
 * not extend ISAPIMsg, so it carries no command ID or parameter parsing.
 */
namespace Foundation.Interfaces
{
    public interface ISAPICmdEcho
    {
        string InputMsg { get; set; }
        string OutputMsg { get; }
    }
}

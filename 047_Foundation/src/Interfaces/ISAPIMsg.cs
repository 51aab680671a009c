/*
 * Base message contract: each command exposes an ID, a parameter string, and a parser that reads a
 * parameter string and reports success as a bool.
 */
namespace Foundation.Interfaces
{
    public interface ISAPIMsg
    {
        int CommandID { get; }

        string GetParams { get; }

        bool ParseParameters(string parameters);
    }
}

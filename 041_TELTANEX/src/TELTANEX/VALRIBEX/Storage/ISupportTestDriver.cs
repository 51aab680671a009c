/*
 * Runs named test commands and lists them, each returning a success flag.
 */
namespace TELTANEX.VALRIBEX.Storage
{
    public interface ISupportTestDriver
    {   
        bool ExecuteTestCmd( string cmd, params object[] args );

        bool ListTestCmds( ref string[] cmds );
    }
}

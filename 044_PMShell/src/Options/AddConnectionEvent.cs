namespace PMShell.Options
{
    /// <summary>
    /// Published by the add-connection dialog after Add, so the connectivity page reloads the
    /// adapters stored in the preferences.
    /// </summary>
    public class AddConnectionEvent
    {
        /// <summary>
        /// The dialog that added the connection.
        /// </summary>
        public object Connection { get; set; }
    }
}

namespace Foundation.Interfaces
{
    /// <summary>
    /// Options page whose controls can be turned on or off together, for example while a connection
    /// attempt is in progress.
    /// </summary>
    public interface IMeasurementOptionsPage
    {
        /// <summary>
        ///  Setter and Getter for controling ui elements activatuion state in optons page
        /// </summary>
        bool IsControlsEnabled { get; set; }  
    }
}

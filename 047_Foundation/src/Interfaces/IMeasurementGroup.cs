namespace Foundation.Interfaces
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Generic Container of Traces
    /// </summary>
    public interface IMeasurementGroup : IDisposable
    {
        /// <summary>
        /// Container name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Container Type
        /// </summary>
        SAPI_GROUP_TYPE GroupType { get; set; }

        /// <summary>
        /// Container Smoothing option for magnitude
        /// </summary>
        SAPI_SMOOTH SelectedMagSmooth { get; set; }

        /// <summary>
        /// Container Smoothing option for phase
        /// </summary>
        SAPI_SMOOTH SelectedPhaseSmooth { get; set; }

        /// <summary>
        /// List of Tracess under this container
        /// </summary>
        IEnumerable<IMeasurementParam> Channels { get; }

        /// <summary>
        /// Add Channel to this Container
        /// </summary>
        /// <param name="newChannel">ISAPIChannel</param>
        /// <returns>True if Added otherwise False</returns>
        bool AddChannel(IMeasurementParam newChannel);

        /// <summary>
        /// Remove Channel to this Container
        /// </summary>
        /// <param name="channelToBeRemoved">ISAPIChannel</param>
        /// <returns>True if Removed otherwise False</returns>
        bool RemoveChannel(IMeasurementParam channelToBeRemoved);

        /// <summary>
        /// Clears all channels inside the observable collection
        /// </summary>
        bool ClearAllChannels();

        /// <summary>
        /// Remove Channel to this Container by Channel Name
        /// </summary>
        /// <param name="name">Channel Name</param>
        /// <returns>True if Removed otherwise False</returns>
        bool RemoveChannelByName(string name);

        /// <summary>
        /// Finds the Channel in this group by name
        /// </summary>
        /// <param name="name">Name of Channel</param>
        /// <returns>Null if there is no channel or ISAPIChannel with the name</returns>
        IMeasurementParam FindChannelByName(string name);
    }
}

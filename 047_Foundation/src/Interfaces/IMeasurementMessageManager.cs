using System.Collections.Generic;

namespace Foundation.Interfaces
{
    /// <summary>
    /// Interface reponsible for communication and message exchange with SMAART server
    /// </summary>
    public interface IMeasurementMessageManager
    {
        /// <summary>
        /// Measurent response timeout
        /// </summary>
        int MsrmtTimeoutInterval { get; set; }

        /// <summary>
        /// Measurement groups list
        /// </summary>
        IEnumerable<IMeasurementGroup> MsrmtGroups { get; }

        /// <summary>
        /// Current active spectral (RTA) measurement group
        /// </summary>
        IMeasurementGroup ActiveSpecGroup { get; }

        /// <summary>
        /// Current active transfer function measurement group
        /// </summary>
        IMeasurementGroup ActiveXferGroup { get; }

        /// <summary>
        /// Current analyser mode (dB A, B or C)
        /// </summary>
        SAPI_BAND SpecBand { get; set; }

        /// <summary>
        /// Current Tab selected (RTA or Transfer Function)
        /// </summary>
        SAPI_GROUP_TYPE SelectedMeasurementType { get; }

        /// <summary>
        /// Trans fun input data (noise or averaging or overall)
        /// </summary>
        SAPI_DATA_TYPE TransferDataInput { get; }

        /// <summary>
        /// Geter and setter to manipulate Smaart live off
        /// </summary>
        bool IsLiveMsrmtOff { get; set; }

        /// <summary>
        /// Getting current averaging in selected measurement tab
        /// </summary>
        SAPI_AVERAGE Averaging { get; }

        /// <summary>
        /// Creating Measurement group and return it
        /// </summary>
        /// <param name="name">Measurement group name</param>
        /// <returns>Measurement group if created, otherwise null</returns>
        IMeasurementGroup CreateMeasurementGroup(string name);

        /// <summary>
        /// Creating channel and return it
        /// </summary>
        /// <param name="name">Measurement channel</param>
        /// <returns>Measurement channel if created, otherwise null</returns>
        IMeasurementParam CreateMeasurementParam(string name);

        /// <summary>
        /// Adding measurement group
        /// </summary>
        /// <param name="newGroup"></param>
        /// <returns>True if successfull, otherwise false</returns>
        bool AddMeasurementGroup(IMeasurementGroup newGroup);

        /// <summary>
        /// Adding channel based on group name
        /// </summary>
        /// <param name="groupName">Measurement group name to put channel inside</param>
        /// <param name="newParam">Measurement channel to add</param>
        /// <returns>True if successfull, otherwise false</returns>
        bool AddMeasurementChannel(string groupName, IMeasurementParam newParam);

        /// <summary>
        /// Remove existing measurement channel
        /// </summary>
        /// <param name="groupName">Measurement group name that contains measurement channel to remove</param>
        /// <param name="toBeRemovedParam">Measurement channel to be removed based on name</param>
        /// <returns>True if successfull, otherwise false</returns>
        bool RemoveMeasurementChannel(string groupName, IMeasurementParam toBeRemovedParam);

        /// <summary>
        /// Start/Stop existing measurement channel
        /// </summary>
        /// <param name="groupName">Measurement group name that contains measurement channel to Start/Stop</param>
        /// <param name="channelName">Name of target channel for starting or stopping</param>
        /// <param name="isPlaying">true for strating channel and false for stopping it</param>
        /// <returns>True if successfull, otherwise false</returns>
        bool SetRunningMeasurementChannel(string groupName, string channelName, bool isPlaying);

        /// <summary>
        /// Updateing new registered active spectral(RTA) group
        /// </summary>
        /// <param name="name">Group name to be active spectral group</param>
        /// <returns>True if successfull, otherwise false</returns>
        bool UpdateActiveSpecGroup(string name);

        /// <summary>
        /// Updateing new registered active transfer function group
        /// </summary>
        /// <param name="name">Group name to be active transfer function group</param>
        /// <returns>True if successfull, otherwise false</returns>
        bool UpdateActiveXferGroup(string name);

        /// <summary>
        /// Updating existing measurement channel
        /// </summary>
        /// <param name="toBeUpdatedParam">Measurement channel to update</param>
        /// <returns>True if successfull, otherwise false</returns>
        bool UpdateMeasuremntChannel(IMeasurementParam toBeUpdatedParam);

        /// <summary>
        /// Cleaning all measurement groups
        /// </summary>
        /// <returns>True if successfull, otherwise false</returns>
        bool ClealAllGroups();

        /// <summary>
        /// Starting socket connection and communication
        /// </summary>
        /// <returns>True if successfull, otherwise false</returns>
        bool ConnectAndStartCommunication();

        /// <summary>
        /// Closing socket connection and communication
        /// </summary>
        /// <param name="isExitingMsrmtMode">true if Disconnecting SMAART due to exit from measurement mode, false otherwise</param>
        void DisconnectSmaart(bool isExitingMsrmtMode = false);

        /// <summary>
        /// Requesting measurement group options
        /// </summary>
        void RequestMeasurementGroups();

        /// <summary>
        /// Requesting spectral group parameters based on stored information
        /// </summary>
        /// <returns>true if successfull, otherwise false</returns>
        bool RequestSpecGroup();

        /// <summary>
        /// Requesting transfer function group parameters based on stored information
        /// </summary>
        /// <returns>true if successfull, otherwise false</returns>
        bool RequestXferFunGroup();

        /// <summary>
        /// Requesting spectral group and transfer function group parameters based on stored information
        /// </summary>
        /// <returns>true if successfull, otherwise false</returns>
        bool RequestAllGroupStatus();

        /// <summary>
        /// Requesting single group with target group name
        /// </summary>
        /// <param name="groupType">measurement group type (spectral[1h] or transfer function[1h])</param>
        /// <param name="groupName">measurement group name</param>
        /// <returns>true if successfull, otherwise false</returns>
        bool RequestGroupStatus(SAPI_GROUP_TYPE groupType, string groupName);

        /// <summary>
        /// Setting current tab group active (ether Spectral[1h] or Transfer function[1h])
        /// </summary>
        /// <param name="groupType">Tab Group type (ether Spectral[1h] or Transfer function[1h])</param>
        /// <returns>true if successfull, otherwise false</returns>
        bool RequestActiveGroup(SAPI_GROUP_TYPE groupType);

        /// <summary>
        /// Setting selected measurement group active wether its in Spectral[1h] or Transfer function[1h]
        /// </summary>
        /// <param name="groupType">Selected group Type (ether Spectral[1h] or Transfer function[1h])</param>
        /// <param name="groupName">Selected group name</param>
        /// <returns>true if successfull, otherwise false</returns>
        bool SetActiveMeasGroup(SAPI_GROUP_TYPE groupType, string groupName);

        /// <summary>
        /// Request Tranfer function input status change
        /// </summary>
        /// <param name="group">Meauserement group in target</param>
        /// <param name="channel">Meauserement channel in target</param>
        void RequestXferChannelStatus(IMeasurementGroup group, IMeasurementParam channel);

        /// <summary>
        /// Request RTA input status change
        /// </summary>
        /// <param name="group">Meauserement group in target</param>
        /// <param name="channel">Meauserement channel in target</param>
        void RequestSpecChannelStatus(IMeasurementGroup group, IMeasurementParam channel);

        /// <summary>
        /// Request signal generator status
        /// </summary>
        void RequestSignalGeneratorStatus();

        /// <summary>
        /// Start signal generator
        /// </summary>
        void StartSignalGenerator();

        /// <summary>
        /// Stop signal generator
        /// </summary>
        void StopSignalGenerator();

        /// <summary>
        /// Resetting the averagers in applications
        /// </summary>
        void ResetAveragers();

        /// <summary>
        /// Changing signal generator level
        /// </summary>
        /// <param name="newValue">New presentation level to be set</param>
        void ChangeSignalGeneratorLevel(float newValue);

        /// <summary>
        /// Finding Delay
        /// </summary>
        /// <param name="measName">Selected measurement Channel Name</param>
        void FindDelay(string measName);

        /// <summary>
        /// To inform the Smaart application about a value that the delay has been changed to
        /// </summary>
        /// <param name="measName">Selected measurement Channel Name</param>
        /// <param name="delayToSet">Delay value to be set</param>
        void SetDelay(string measName, float delayToSet);

        /// <summary>
        /// Tracking Delay
        /// </summary>
        /// <param name="measName">Selected measurement Channel Name</param>
        /// <param name="enableTracking">tracking state</param>
        void TrackDelay(string measName, bool enableTracking);

        /// <summary>
        /// Sending new averaging mode choosen from UI Dropdown list by user
        /// </summary>
        /// <param name="groupInfo">Currently selected group from bandpass</param>
        /// <param name="selectedChannelname">Currently selected channel from bandpass</param>
        /// <param name="newAverage">New averaging to be set for corresponding measurement tab (Spectral/TransferFunction)</param>
        void SendAverageVal(IMeasurementGroup groupInfo,
                                     string selectedChannelname,
                                     SAPI_AVERAGE newAverage);

        /// <summary>
        /// Capturing trace with defualt name
        /// </summary>
        /// <param name="selectedChannel">Selected measurement channel from bandpass</param>
        /// <param name="traceName">Trace name to locally be saved </param>
        void CaptureTrace(IMeasurementParamViewModel selectedChannel, string traceName);

        /// <summary>
        /// Remove Group Channel
        /// </summary>
        /// <param name="groupName">Selected group channel Name</param>
        bool RemoveGroupChannels(string groupName);

        /// <summary>
        /// Find group by given name
        /// </summary>
        /// <param name="groupName">Given name to search in list</param>
        /// <param name="group">Found group to return back</param>
        /// <returns>true if group found, and false otherwise</returns>
        bool FindGroupByName(string groupName, out IMeasurementGroup group);

        /// <summary>
        /// Selecting averaging mode choosen from UI Dropdown list by user
        /// </summary>
        /// <param name="groupType">Measurement Tab to be set (1:Spectral/2:TransferFunction)</param>
        /// <param name="newValue">New averaging to be set for corresponding measurement tab (Spectral/TransferFunction)</param>
        void SetAverageVal(SAPI_GROUP_TYPE groupType, SAPI_AVERAGE newValue);

        /// <summary>
        /// Requesting Smaart Default Options
        /// </summary>
        void GetSmaartDefualtData();

        /// <summary>
        /// Called when connecting to the measurement server fails. It only reports the failure to
        /// the user and returns nothing, so any state changes caused by the failed connection must
        /// be handled by the caller.
        /// </summary>
        void ShowConnectionFailedDialog();
    }
}

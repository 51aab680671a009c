using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Foundation.Interfaces;

namespace Measurement
{
    public class MeasurementGroup : IMeasurementGroup, IDisposable
    {
        #region Private Member

        private string _name;
        private List<IMeasurementParam> _channels;
        private SAPI_GROUP_TYPE _groupType;
        private SAPI_SMOOTH _selectedPhaseSmooth;
        private SAPI_SMOOTH _selectedMagSmooth;
        #endregion

        #region Constructor

        /// <summary>
        /// Overloaded c'tor for Measurement Group class.
        /// </summary>
        public MeasurementGroup(string groupName)
        {
            // New groups default to fifth-octave smoothing for both magnitude and phase.
            this._name = groupName;
            this._channels = new List<IMeasurementParam>();
            this.SelectedMagSmooth = SAPI_SMOOTH.FIFTH_OCT;
            this.SelectedPhaseSmooth = SAPI_SMOOTH.FIFTH_OCT;
        }

        #endregion

        #region IDisposable implementation

        public void Dispose()
        {
            foreach (IMeasurementParam param in _channels)
            {
                param.Dispose();
            }
            //clear the list of measurement params.
            this._channels = new List<IMeasurementParam>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// SAPI group type
        /// </summary>
        public SAPI_GROUP_TYPE GroupType
        {
            get { return this._groupType; }
            set { this._groupType = value; }
        }

        /// <summary>
        /// Group name
        /// </summary>
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// List of measurement channels of this group
        /// </summary>
        public IEnumerable<IMeasurementParam> Channels { get { return this._channels; } }

        /// <summary>
        /// Smoothing value for magnitude part of smaart control.
        /// </summary>
        public SAPI_SMOOTH SelectedMagSmooth
        {
            get
            {
                return _selectedMagSmooth;
            }
            set
            {
                _selectedMagSmooth = value;
            }
        }

        /// <summary>
        /// Selected smoothing value for phase in smaart control.
        /// </summary>
        public SAPI_SMOOTH SelectedPhaseSmooth
        {
            get
            {
                return this._selectedPhaseSmooth;
            }
            set
            {
                this._selectedPhaseSmooth = value;
            }
        }

        #endregion

        #region Member Functions

        /// <summary>
        /// Adds one channel to the group list. Return false if:
        ///  - newChannel object is null
        ///  - newChannel.DisplayName is null or empty
        ///  - newChannel.DisplayName already exists in the list
        ///  
        /// If operation succeeds, this member function will set group's name and group's type
        /// </summary>
        public bool AddChannel(IMeasurementParam newChannel)
        {
            // Display names are unique within a group and matched case-sensitively.
            if (newChannel != null && !string.IsNullOrWhiteSpace(newChannel.DisplayName)
                && !this._channels.Any(d => d.DisplayName.Equals(newChannel.DisplayName)))
            {
                // The channel takes the group's current name and type when added; changing them
                // later does not update existing channels.
                newChannel.GroupName = this.Name;
                newChannel.GroupType = this.GroupType;
                this._channels.Add(newChannel);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes a measurement channel with params aka displayName.
        /// Return false if it fails to do so.
        /// </summary>
        public bool RemoveChannelByName(string name)
        {
            IMeasurementParam param = this.FindChannelByName(name);
            if (param == null)
                return false;

            return this.RemoveChannel(param);
        }

        /// <summary>
        /// Removes a measurement channel with the same reference as the input object. 
        /// Return false if it fails to do so.
        /// </summary>
        public bool RemoveChannel(IMeasurementParam channelToBeRemoved)
        {
            // Matches by reference or Equals through List.Contains, not by name.
            if (channelToBeRemoved != null && this._channels.Contains(channelToBeRemoved))
            {
                this._channels.Remove(channelToBeRemoved);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Remove all the channels of this group.
        /// Returns false of there is no channel.
        /// </summary>
        public bool ClearAllChannels()
        {
            // Returns false on an empty group even though nothing failed.
            if(this._channels != null && this._channels.Count>0)
            {
                this._channels.Clear();
                return true;
            }
            return false;

        }

        /// <summary>
        /// Searches for one channel based on the input name (case-sensitive).Return null
        /// if fails to do so.
        /// </summary>
        public IMeasurementParam FindChannelByName(string name)
        {
            // Throws on a null name; a blank name after trimming returns null.
            name = name.Trim();
            if (string.IsNullOrWhiteSpace(name))
                return null;

            return this._channels.FirstOrDefault(d => d.DisplayName == name);
        }

        /// <summary>
        /// Overloaded ToString implementation for 'MeasurementGroup' class.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
        #endregion
    }
}

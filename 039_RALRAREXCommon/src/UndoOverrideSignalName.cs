/*
 * Provides an undoable command that writes a list of string values into state variables found by
 * address. Execute applies the new values and Unexecute applies the old ones. After the writes,
 * the signal-following engine is asked for new signal IDs for the affected device. The three lists
 * are parallel by index. Both services are resolved through IoC when the command is constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Caliburn.Micro;
using Foundation.Interfaces;

namespace RALRAREX.Common
{
    public class UndoOverrideSignalName : ICommand
    {
        private List<string> _oldValues;
        private List<string> _newValues;
        private List<StateVariableAddress> _addresses;
        private INodeAggregator _nodeAggregator;
        private ISignalFollowingEngine _signalEngine;
        
        public UndoOverrideSignalName(List<string> oldValues, List<string> newValues, List<StateVariableAddress> addresses)
        {
            // Null or mismatched lists are replaced by empty ones, so the command writes nothing
            // and returns true; for example, 2 old values, 2 new values and 1 address fail the
            // count check.
            if (oldValues == null || newValues == null || addresses == null || oldValues.Count != newValues.Count ||
                newValues.Count != addresses.Count)
            {
                oldValues = new List<string>();
                newValues = new List<string>();
                addresses = new List<StateVariableAddress>();
            }

            _oldValues = oldValues;
            _newValues = newValues;
            _addresses = addresses;
            _nodeAggregator = IoC.Get<INodeAggregator>();
            _signalEngine = IoC.Get<ISignalFollowingEngine>();
        }

        public bool Execute()
        {
            return DoUndoRedo(_newValues);
        }

        public bool Unexecute()
        {
            return DoUndoRedo(_oldValues);
        }

        /// <summary>
        /// Writes valuesToSet[i] to the state variable at _addresses[i] in order and returns false
        /// at the first address that cannot be found, leaving the earlier writes applied. Only the
        /// device of the last parent that is a Soundweb London object is refreshed, and only when
        /// every lookup succeeded.
        /// </summary>
        private bool DoUndoRedo(List<string> valuesToSet)
        {
            ISoundwebLondonVirtualDevice device = null;
            for(int i = 0; i < _oldValues.Count(); i++)
            {
                var address = _addresses[i];
                var value = valuesToSet[i];

                var sv = _nodeAggregator.FindSV(address, false);
                if (sv != null)
                {
                    sv.Value = value;
                    var swgLondonObject = sv.Parent as ISoundwebLondonObject;
                    if (swgLondonObject != null)
                    {
                        device = swgLondonObject.SoundwebVirtualDevice;
                    }                    
                }
                else
                {
                    return false;
                }
            }
            if(device != null)
                _signalEngine.NeedNewSignalIDs(device);
            return true;
        }
    }
}

/*
 * Holds the ordered decision table that PMDeviceStateMediator scans to turn its device flags into
 * a displayed state. Each row pairs optional conditions (nullable flags and an optional list of
 * node predicates) with the outputs to show: state type, text, LED type, enable mode and colour. A
 * condition left unset matches anything, and the mediator takes the first row whose conditions all
 * hold, so the order of the array is part of its meaning. The single helper tests bit flags in a
 * node's current device state for those predicates.
 */
using System.Collections.Generic;
using Foundation.Interfaces;
using Foundation;
using System.Drawing;
using System.Reflection;

namespace Venue
{
    /// <summary>
    /// Shared by every mediator instance. The array reference is readonly, but the rows are built
    /// with settable properties, so changing a row at runtime would change the result for all
    /// devices.
    /// </summary>
    public static class PMDeviceStateTable
    {
        /// <summary>
        /// True only when every bit of state is set in the node's current device state. Example: if
        /// the current state holds Error plus another bit, testing Error returns true, while
        /// testing a combination of Error and FatalError needs both bits.
        /// </summary>
        private static bool DeviceIsInState(INode device, enDeviceState state)
        {
            // An empty state argument returns true for any node, because masking with zero gives
            // zero.
            return (device.CurrentDeviceState & state) == state;
        }

        /// <summary>
        /// Order sets precedence. In Offline mode, with a node that is not online and is matched
        /// but not synchronized, the rows needing IsOfflineMode false or a mode flag true fail, and
        /// so do the Error rows, which need synchronized. Corrupt is then the first fit and gives
        /// DeviceInProgress. A matched, synchronized device with both Error and FatalError bits
        /// reaches the Error row first and shows yellow, because it comes before Fatal Error.
        /// Synchronized applies only when neither error predicate holds.
        /// </summary>
        public static readonly DeviceStateMediatorRow[] StateTable = new[]
                                {
                                    new DeviceStateMediatorRow // offline
                                    {
                                        // First row: no workflow mode is active and the device is
                                        // unmatched. Later rows that leave IsSyncDevicesMode
                                        // unset, or all mode flags unset (Error, Fatal Error,
                                        // Synchronized), match across modes and catch states the
                                        // mode-specific rows above did not. The mediator's
                                        // DeviceStateLED property ignores each row's LED value,
                                        // and rows that omit colour or enable mode keep the row
                                        // type's defaults.
                                        IsOfflineMode = false,
                                        IsMatchedDevicesMode = false, 
                                        IsSyncDevicesMode = false, 

                                        IsMatched = false,
                                        
                                        DeviceState = DeviceStateType.DeviceIsOffline,
                                        DeviceStateText = "OFFLINE",
                                        
                                        DeviceStateEnabled = DeviceStateEnabledType.OfflineMode
                                    },
                                    new DeviceStateMediatorRow // matching, conflict
                                    {
                                        IsOfflineMode = false,
                                        IsMatchedDevicesMode = true, 
                                        IsSyncDevicesMode = true, 

                                        IsMatched = false,
                                        IsConflict = true, 
                                        
                                        DeviceState = DeviceStateType.DeviceIsOffline,
                                        DeviceStateText = "CONFLICT",
                                        
                                        DeviceStateEnabled = DeviceStateEnabledType.OfflineMode
                                    },
                                    new DeviceStateMediatorRow // matching, not synchronized
                                    {
                                        IsOfflineMode = false,
                                        IsMatchedDevicesMode = true, 
                                        IsSyncDevicesMode = true, 

                                        IsMatched = false,
                                        IsConflict = false,

                                        DeviceState = DeviceStateType.DeviceIsOffline,
                                        DeviceStateText = "OFFLINE",
                                        
                                        DeviceStateEnabled = DeviceStateEnabledType.OfflineMode
                                    },
                                    new DeviceStateMediatorRow // matching, not synchronized
                                    {
                                        IsOfflineMode = false,
                                        IsMatchedDevicesMode = true, 

                                        IsMatched = false,
                                        IsConflict = false,

                                        DeviceState = DeviceStateType.DeviceIsOffline,
                                        DeviceStateText = "OFFLINE",
                                        
                                        DeviceStateEnabled = DeviceStateEnabledType.OfflineMode
                                    },
                                    new DeviceStateMediatorRow // matching, In progress
                                    {
                                        IsOfflineMode = false,
                                        IsMatchedDevicesMode = true, 
                                        IsSyncDevicesMode = true, 

                                        IsMatched = true,
                                        IsSynchronized = false,
                                    
                                        DeviceState = DeviceStateType.DeviceInProgress,
                                        DeviceStateText = "Matching..",
                                        
                                        DeviceStateEnabled = DeviceStateEnabledType.OfflineMode
                                    },
                                    new DeviceStateMediatorRow // synchronizing
                                    {
                                        IsMatchedDevicesMode = true, 
                                        IsSyncDevicesMode = true, 

                                        IsMatched = true,
                                        IsSynchronized = false,
                                    
                                        DeviceState = DeviceStateType.DeviceInProgressOrMissing,
                                        DeviceStateText = string.Empty,
                                        DeviceStateLED = DeviceStateLEDType.TriColor,
                                        
                                        DeviceStateEnabled = DeviceStateEnabledType.OfflineMode
                                    },
                                    new DeviceStateMediatorRow // Discovered, Mismatch, but not synchronizing, just flashy
                                    {
                                        IsMatchedDevicesMode = true, 
                                        IsSyncDevicesMode = true, 
                                        
                                        WasSynchronized = true,

                                        DeviceState = DeviceStateType.DeviceDiscoveredMismatched,
                                        DeviceStateText = "OFFLINE",
                                        DeviceStateLED = DeviceStateLEDType.TriColor,

                                        DeviceStateEnabled = DeviceStateEnabledType.OnlineMode,
                                        DeviceStateColor = Color.DarkRed
                                    },
                                    new DeviceStateMediatorRow // Error
                                    {
                                        IsMatched = true,
                                        IsSynchronized = true,
                                        NodeCheck = new List<NodeCheckDelegate>{n=> DeviceIsInState(n,enDeviceState.Error)|| DeviceIsInState(n,enDeviceState.CriticalError)},
                                        
                                        DeviceState = DeviceStateType.DeviceError,
                                        DeviceStateText = string.Empty,
                                        DeviceStateColor = Color.Yellow
                                    },
                                    new DeviceStateMediatorRow // Fatal Error
                                    {
                                        IsMatched = true,
                                        IsSynchronized = true,
                                        NodeCheck = new List<NodeCheckDelegate>{n=> DeviceIsInState(n,enDeviceState.FatalError)},
                                        
                                        DeviceState = DeviceStateType.DeviceError,
                                        DeviceStateText = string.Empty,
                                        DeviceStateColor = Color.DarkRed
                                    },
                                    new DeviceStateMediatorRow // conflict
                                    {
                                        IsOfflineMode = false,
                                        IsConflict = true, 
                                        
                                        DeviceState = DeviceStateType.DeviceConflict,
                                        DeviceStateText = "CONFLICT",
                                        
                                        DeviceStateEnabled = DeviceStateEnabledType.Conflict
                                    },
                                    new DeviceStateMediatorRow // Corrupt
                                    {
                                        IsOfflineMode = true,
                                        IsMatched = true,
                                    
                                        DeviceState = DeviceStateType.DeviceInProgress,
                                        DeviceStateText = string.Empty,
                                        
                                        DeviceStateEnabled = DeviceStateEnabledType.OnlineAndOfflineMode
                                    },
                                    new DeviceStateMediatorRow // Missing
                                    {
                                        IsOfflineMode = true,
                                        IsMatched = false,
                                    
                                        DeviceState = DeviceStateType.DeviceDiscoveredMismatched,
                                        DeviceStateText = string.Empty,
                                        
                                        DeviceStateEnabled = DeviceStateEnabledType.OnlineAndOfflineMode
                                    },
                                    new DeviceStateMediatorRow // Synchronized
                                    {
                                        IsMatched = true,
                                        IsSynchronized = true,
                                    
                                        DeviceState = DeviceStateType.DeviceDiscovered,
                                        DeviceStateText = string.Empty,
                                        
                                        DeviceStateEnabled = DeviceStateEnabledType.OnlineAndOfflineMode
                                    },
                                    new DeviceStateMediatorRow // Not Matched
                                    {
                                        IsMatched = true,
                                        IsMatchedDevicesMode = false,
                                    
                                        DeviceState = DeviceStateType.DeviceError,
                                        DeviceStateText = string.Empty,
                                        
                                        DeviceStateEnabled = DeviceStateEnabledType.OnlineAndOfflineMode
                                    }
                                };
    }
}

/*
 * Handles the state machine's mode-change messages for the venue surface and holds helper checks
 * on which racks, containers and bandpasses are selected. The leaving, entering and entered
 * handlers react to moves between Look, pre-show, online-control, solo and measurement modes. They
 * do this by requesting further modes from _stateMachine, caching EQ mapping, restarting the
 * network and changing subscriptions. The IModeChangedMessage override runs the base handler first
 * and then picks one circuit indication from the current mode, testing modes in a fixed order. The
 * field _previouslyInBandpassMode is written when online On or Off is entered and read when they
 * are left, so it links two separate entering messages. The selection helpers read _selectedItems,
 * _items and _pmVenueMed, which the rest of the partial class shares.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Caliburn.Micro;
using System.Linq;
using PMAccessControl;
using Foundation;
using Foundation.Extensions;
using Foundation.Interfaces;
using TeltaNexDataExplorer.ViewModels;
using TELTANEX.VALRIBEX.CNet.Service;
using TELTANEX.VALRIBEX.Meq;
using TELTANEX.VALRIBEX.Meq.Components;
using TELTANEX.VALRIBEX.Meq.Service;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents.Interfaces;
using PMComponents.ViewModels;
using TELTANEX.VALRIBEX.Storage.Rules;
using TELTANEX.VALRIBEX.Storage.Services;
using PMNetworkSynchronization.Services;
using PMUtilities;
using Utilities.ViewModels;
using EventLog;
using System.Windows.Threading;
using Foundation.Enumerations;
using Storage.Models;
using Utilities.Commands;
using Utilities.ViewModels.ExplorerItems;
using Network = TELTANEX.VALRIBEX.Storage.Network;
using Venue.Properties;
namespace Venue.ViewModels
{ 
    /// <summary>
    /// The PMVenueViewModel expresses a model of the room(s) that will be controlled,
    /// a collection of transducers that will be used to amplify those rooms, and 
    /// collection of processors that provide device control.
    /// The PMVenueViewModel is distinct from its view.
    /// The model container is inherited from the Surface<IVenueObject> class.
    /// </summary>
    public partial class PMVenueViewModel : Surface<IVenueObject>, IPMVenueViewModel
    {
        #region Localizable IPMVenueViewModel

        /// <summary>
        /// True only when at least one Ethernet preference exists and the first entry contains "All
        /// Adapters"; later entries are never examined, and the Count test keeps index 0 from being
        /// read on an empty list.
        /// </summary>
        private bool IsAllAdaptersSpecified()
        {
            return _prefContainer.Prefs.EthernetInfo.Count > 0 &&
                   _prefContainer.Prefs.EthernetInfo[0].Contains("All Adapters");
        }

        private bool IsNICListEmpty()
        {
            return _prefContainer.Prefs.EthernetInfo.Count == 0;
        }

        /// <summary>
        /// Any exception from starting the network is sent to ExceptionTracker and logged as an
        /// error, then swallowed, so callers go on as if the start had been attempted.
        /// </summary>
        private void StartNetworking()
        {
            try
            {
                _netInitializer.StartNetwork();
            }
            catch (Exception e)
            {
                ExceptionTracker.Send(e);
                TeltaNexLog.Log(0, logType.error, logCategory.general,
                    logPriority.errorAppempted, DateTime.Now,
                    "StartNetwork", e.ToString());
            }
        }

        /// <summary>
        /// A null device or null product info gives false, and processors are never removable here;
        /// a device of any other category is.
        /// </summary>
        private bool CanRemoveDevice(IVenueDevice venueDevice)
        {
            if (venueDevice != null && venueDevice.ProductInfo != null
            && venueDevice.ProductInfo.Category != DeviceCategory.Processor)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True if any selected item is an equipment rack or amp rack; this reads _selectedItems
        /// without the null check that SelectedCircuitableContainersModels makes.
        /// </summary>
        private bool IsAnyRackSelectedOnVenue
        {
            get
            {
                return _selectedItems.Any(d => (d.ContainerType == DeviceContainerType.Equipment_Rack ||
                                                 d.ContainerType == DeviceContainerType.Amp_Rack));
            }
        }

        /// <summary>
        /// Scans every item on the surface, not only the selection, and gathers every bandpass of
        /// every circuit from items that are rack or speaker collections with a circuit model and
        /// an amp-rack or equipment-rack container type. Other items are skipped, and the result
        /// may be empty.
        /// </summary>
        private IEnumerable<IBandpass> GetAllRackBandpass()
        {
            var racksBandpasses = new List<IBandpass>();

            foreach (IVenueObject vo in _items)
            {
                IRackOrSpeakerCollectionViewModel obj = vo as IRackOrSpeakerCollectionViewModel;
                if (obj != null && obj.CircuitModel != null)
                {
                    var containerTypeOwner = obj as IHaveContainerType;
                    if (containerTypeOwner != null)
                    {
                        if (containerTypeOwner.ContainerType == DeviceContainerType.Amp_Rack ||
                            containerTypeOwner.ContainerType == DeviceContainerType.Equipment_Rack)
                            racksBandpasses.AddRange(
                                from c in obj.CircuitModel.GetCircuits() from b in c.Bandpasses select b);
                    }
                }
            }

            return racksBandpasses;
        }

        /// <summary>
        /// Maps the selected circuitable container view models to their models and drops any whose
        /// Model is not an IAmplifiableVenueItemContainer. A null selection yields an empty list,
        /// and ToList takes a snapshot of the selection before the loop.
        /// </summary>
        private IEnumerable<IAmplifiableVenueItemContainer> SelectedCircuitableContainersModels
        {
            get
            {
                var containers = new List<IAmplifiableVenueItemContainer>();

                if (_selectedItems == null)
                    return containers;

                foreach (
                    var vmContainer in _selectedItems.OfType<ICircuitableContainerViewModel>().ToList())
                {
                    var container = vmContainer.Model as IAmplifiableVenueItemContainer;
                    if (null != container)
                    {
                        containers.Add(container);
                    }
                }

                return containers;
            }
        }


        /// <summary>
        /// Compares counts only, so it means "nothing but containers is selected" only when
        /// viewModels was filtered from the selection. For example, 3 selected items and 3
        /// container view models gives true; 3 and 2 gives false.
        /// </summary>
        private bool HasOnlyContainersSelected(List<ICircuitableContainerViewModel> viewModels)
        {
            return _selectedItems.Count() == viewModels.Count();
        }


        /// <summary>
        /// Returns false unless the selection is made only of containers and every container holds
        /// passive devices. Containers are then checked in order: an empty one ends the check with
        /// false, and the first container whose test below passes gives true.
        /// </summary>
        private bool IsWholeContainerSelected(List<ICircuitableContainerViewModel> viewModels)
        {
            if (HasOnlyContainersSelected(viewModels))
            {
                if (viewModels.Any(c => c.ContainsPassiveDevices == false))
                {
                    return false;
                }

                foreach (var viewModel in viewModels)
                {
                    if (viewModel.IsEmpty)
                    {
                        return false;
                    }
                    var model = viewModel.Model as IAmplifiableVenueItemContainer;
                    if (model != null)
                    {
                        // The All(...) term does not depend on the outer bandpass, so this holds
                        // when no bandpass in this container is selected and at least one is
                        // associated.
                        if (model.GetCircuits().SelectMany(circuit => circuit.Bandpasses).Any(bandpass => model.GetCircuits().All(c => c.Bandpasses.All(b => b.IsSelected == false)) && bandpass.IsAssociated))
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// First looks at the given container view models and otherwise falls back to racks or to
        /// every venue bandpass. An empty list, or a container pass that reaches no decision, both
        /// go on to the fallback.
        /// </summary>
        private bool HasAssociationAndSelected(List<ICircuitableContainerViewModel> viewModels)
        {
            if (viewModels.Any())
            {
                var venueObjects = new List<IAmplifiableVenueItemContainer>();

                foreach (var venueObject in viewModels)
                {
                    IAmplifiableVenueItemContainer venueObjectContainer = venueObject.Model as IAmplifiableVenueItemContainer;
                    if (venueObjectContainer != null)
                        venueObjects.Add(venueObjectContainer);
                }

                // If any given container lacks passive devices, one selected associated bandpass
                // in any of the containers gives an immediate false, before the fallback is
                // reached.
                if (viewModels.Any(v => v.ContainsPassiveDevices == false))
                {
                    if (venueObjects.Any(d => d.GetCircuits().Any(c => c.Bandpasses.Any(b =>
                        b.IsAssociated &&
                        b.IsSelected))))
                        return false;
                }
                // Selected associated bandpasses count here only when their associated bandpass is
                // not a PoweredSpeakerBandpass.
                if (venueObjects.Any(v => v.GetCircuits().Any(c => c.Bandpasses.Any(b =>
                    b.IsAssociated &&
                    b.IsSelected &&
                    !(b.AssociatedBandpass is PoweredSpeakerBandpass)))))
                    return true;
            }

            // With a rack selected, only rack bandpasses are checked, and powered-speaker
            // associations are not excluded in this branch.
            if (IsAnyRackSelectedOnVenue)
            {
                if (GetAllRackBandpass().Any(d => d.IsSelected && d.IsAssociated))
                    return true;

            }
            else
            {
                // Venue-wide fallback over all bandpasses from _pmVenueMed.
                IEnumerable<IBandpass> bandpasses = _pmVenueMed.GetAllBandpasses();
                if (bandpasses.Any(b => b.IsAssociated && b.IsSelected))
                {
               
                    // One selected bandpass associated with a powered speaker anywhere blocks the
                    // result. For example, two selected associated bandpasses, one of them a
                    // powered speaker, gives false.
                    if (!bandpasses.Any(b => b.AssociatedBandpass is PoweredSpeakerBandpass && b.IsSelected))
                        return true;
                }
            }
            return false;
        }
        
        #region IPMAppStateHandler members

        /// <summary>
        /// Leaving Look synchronizes EQ unless pre-show On is among the modes being entered.
        /// </summary>
        public void Handle(IModeLeavingMessage message)
        {
            if (message.CallingMode.Equals(PMOnlineControl.Look))
            {
                if (!message.ModesEntering.Contains(PMPreShowWorkflow.On))
                {
                    _synchronizeEQViewModel.SynchronizeEQ(true);
                }
            }
        }

        public void Handle(IModeEnteredMessage message)
        {
            if (message.CallingMode.Equals(PMPreShowWorkflow.On))
            {
                if (message.ModesLeft.Contains(PMPreShowWorkflow.EqMapping))
                {
                    // When pre-show On is entered on the way out of EqMapping, the EQ mapping and
                    // group mapping are cached before the mode switches to Configure.
                    _cacheManager.CacheEQMapping(GetAllBandpasses(), EQTuningPanelViewModel.GroupEQMapping);
                }
                this.IsAutoMatchPressed = false;

                // Order here: Configure mode, then every bandpass unselected, then node
                // online-status events unsubscribed while pre-show is on.
                _stateMachine.ChangeMode(PMModeFunctions.Configure);
                UnselectAllBandpasses(true);
                SubscribeToNodeOnlineStatusChanged(false);

                // The poll is queued with BeginInvoke instead of being called, so it runs after
                // this handler returns; a null dispatcher skips it through ?.
                if (!PMAccessControlHelper.IsGUIFunctionAllowed(PMAccessFunctions.AccessLackLimited))
                {
                    // -- On a standard connection, after the app goes to preshow, you don't want to see
                    // -- Circuit > bandpass mode. Jump right to device mode, and the show in progress bar.
                    Application.Current.Dispatcher?.BeginInvoke(
                        new Action(StartNetworkPoll));

                }
            }
            else if (message.CallingMode.Equals(PMPreShowWorkflow.Off))
            {
                // Leaving pre-show resets both circuit types to Standard, restarts networking only
                // if it is not already active (with locate turned off first), zooms to fit,
                // resubscribes to node status and returns to Configure.
                RackCircuitTypeShown = CircuitIndications.Standard;
                SpeakerCircuitTypeShown = CircuitIndications.Standard;


                if (!NodeCollectionManager.Instance.IsNetworkActive())
                {
                    NodeCollectionManager.Instance.LocateOff();
                    NodeCollectionManager.Instance.StartNetwork();
                }

                AutoZoomToFit();
                SubscribeToNodeOnlineStatusChanged(true);
                _stateMachine.ChangeMode(PMModeFunctions.Configure);
            }
            else if (message.CallingMode.Equals(PMOnlineControl.Off) || message.CallingMode.Equals(PMOnlineControl.On))
            {
                // Entering online On or Off just returns to Configure mode.
                _stateMachine.ChangeMode(PMModeFunctions.Configure);
            }
        }

        public void Handle(IModeEnteringMessage message)
        {
            // stateLookOn means the mode being entered is online On or Off; stateLookOff means one
            // of those two is being left.
            var stateLookOn = message.CallingMode.Equals(PMOnlineControl.On) || message.CallingMode.Equals(PMOnlineControl.Off);
            var stateLookOff = message.ModesLeaving.Contains(PMOnlineControl.On) || message.ModesLeaving.Contains(PMOnlineControl.Off);
            var lookOff = message.CallingMode.Equals(PMOnlineControl.Off);


            if (stateLookOn && !stateLookOff)
            {
                // The bandpass state is recorded only when On or Off is entered from outside both,
                // so switching straight between On and Off keeps the earlier value.
                _previouslyInBandpassMode = _stateMachine.IsInMode(PMDeviceMode.Bandpass);
            }

            // When On/Off is left for another mode and bandpass mode was not active on entry,
            // device mode comes back. For example: Device mode, enter On (flag false), later leave
            // On for Look, and Device is set again.
            if (!_previouslyInBandpassMode && stateLookOff && !stateLookOn)
            {
                _stateMachine.ChangeMode(PMDeviceMode.Device);
            }

            if (lookOff)
            {
                // Entering Off always forces Bandpass mode, after the device check above.
                _stateMachine.ChangeMode(PMDeviceMode.Bandpass);
            }

            if (message.CallingMode.Equals(PMOnlineControl.Solo))
            {
                _stateMachine.ChangeMode(PMShowSoloMode.Select);
            }
            else if (message.ModesLeaving.Contains(PMOnlineControl.Solo))
            {
                // Leaving Solo resets both solo modes: Normal, then Standard.
                _stateMachine.ChangeMode(PMSoloMode.Normal);
                _stateMachine.ChangeMode(PMShowSoloMode.Standard);
            }

            // The measurement tab preference picks Meas or Trad; if Prefs is not an
            // IPMPreferences, neither mode is set.
            var preferences = _prefContainer.Prefs as IPMPreferences;
            if (preferences != null && preferences.IsMeasurementTabEnabled)
            {
                _stateMachine.ChangeMode(PMPrefMsrmt.Meas);
                return;
            }
            if (preferences != null && !preferences.IsMeasurementTabEnabled)
            {
                _stateMachine.ChangeMode(PMPrefMsrmt.Trad);
            }
        }

        public override void Handle(IModeChangedMessage message)
        {
            // Base handling and EQ mode handling run before any indication is chosen.
            base.Handle(message);
            HandleModeChangeForEQs(message);
            var isLookMode = _stateMachine.IsInMode(PMOnlineControl.RunShow);
            // Branches are tested in order and only the first match applies, so when several modes
            // are active at once the earliest branch decides; delay-mode changes come first.
            if (IsDelayModeChange())
            {
                HandleDelayModeChange();
            }
            else if (_stateMachine.IsInMode(PMModeFunctions.SelectInputs))
            {
                SetCircuitIndication(CircuitIndications.Connect, CircuitIndications.Standard, false);
            }
            else if (_stateMachine.IsInMode(PMModeFunctions.Paging))
            {                
                SetCircuitIndication(CircuitIndications.Paging, CircuitIndications.Standard, false);
            }
            else if (_stateMachine.IsInMode(PMModeFunctions.Broadcast))
            {
                SetCircuitIndication(CircuitIndications.Broadcast, CircuitIndications.Standard, false);
            }
            else if (_stateMachine.IsInMode(PMModeFunctions.SelectSources))
            {
                SetCircuitIndication(CircuitIndications.Monitor, CircuitIndications.Bandpass, false);
            }
            else if (isLookMode)
            {
                // Inside RunShow the sub-mode picks the indication, Attenuate and Delay using
                // ShowValues; if no listed sub-mode is active, no indication is set.
                if (_stateMachine.IsInMode(PMRunShow.Capture))
                {
                    SetCircuitIndication(CircuitIndications.Capture, CircuitIndications.Show, true);
                }
                else if (_stateMachine.IsInMode(PMRunShow.Monitor))
                {
                    SetCircuitIndication(CircuitIndications.Monitor, CircuitIndications.Show, true);
                }
                else if (_stateMachine.IsInMode(PMRunShow.Mix))
                {
                    SetCircuitIndication(CircuitIndications.Mix, CircuitIndications.Show, true);
                }
                else if (_stateMachine.IsInMode(PMRunShow.Attenuate))
                {
                    SetCircuitIndication(CircuitIndications.Attenuate, CircuitIndications.ShowValues, true);
                }
                else if (_stateMachine.IsInMode(PMRunShow.Delay))
                {
                    SetCircuitIndication(CircuitIndications.Delay, CircuitIndications.ShowValues, true);
                }
                else if (_stateMachine.IsInMode(PMRunShow.Polarity))
                {
                    SetCircuitIndication(CircuitIndications.Polarity, CircuitIndications.Show, true);
                    // Polarity and Steer are the only RunShow sub-modes that also switch the AC
                    // display.
                    SwitchACDisplay();
                }
                else if (_stateMachine.IsInMode(PMRunShow.Steer))
                {
                    SetCircuitIndication(CircuitIndications.Steer, CircuitIndications.Show, true);
                    SwitchACDisplay();
                }
                else if (_stateMachine.IsInMode(PMRunShow.RearFiring))
                {
                    SetCircuitIndication(CircuitIndications.RearFiring, CircuitIndications.Show, true);
                }
                else if (_stateMachine.IsInMode(PMRunShow.Router))
                {
                    SetCircuitIndication(CircuitIndications.Router, CircuitIndications.Show, true);
                }
                else if (_stateMachine.IsInMode(PMRunShow.Mute))
                {
                    SetCircuitIndication(CircuitIndications.Mute, CircuitIndications.Show, true);
                }
                else if (_stateMachine.IsInMode(PMModeFunctions.Bandpass))
                {
                    SetCircuitIndication(CircuitIndications.Bandpass, CircuitIndications.Bandpass);
                }
            }
            else if (_stateMachine.IsInMode(PMOfflineDesign.Configure) ||
                _stateMachine.IsInMode(PMOfflineDesign.EditEQ) ||
                _stateMachine.IsInMode(PMOfflineDesign.Active) ||
                _stateMachine.IsInMode(PMOfflineDesign.Combined))
            {
                // All four offline design modes share the EqGraph indication.
                SetCircuitIndication(CircuitIndications.EqGraph, CircuitIndications.EqGraph);
            }
            else if (_stateMachine.IsInMode(PMOfflineDesign.EqMapping))
            {
                SetCircuitIndication(CircuitIndications.EqGroupConfig, CircuitIndications.Standard, true);
            }
            else if (_stateMachine.IsInMode(PMPreShowWorkflow.Off) || 
                     _stateMachine.IsInMode(PMOnlineControl.Look))
            {
                SetCircuitIndication(CircuitIndications.Standard, CircuitIndications.Standard);
            }
            else if (_stateMachine.IsInMode(PMOnlineControl.Off))
            {
                // Since && binds tighter than ||, Standard is chosen when the message is a leaving
                // message entering offline Configure, or an entering message whose calling mode is
                // pre-show On; otherwise EqGraph is shown.
                var modeLeaving = message as IModeLeavingMessage;
                if (modeLeaving != null &&
                    modeLeaving.ModesEntering.Contains(PMOfflineDesign.Configure)
                    || (message is IModeEnteringMessage && ((IModeEnteringMessage) message).CallingMode.Equals(PMPreShowWorkflow.On)))
                {
                    SetCircuitIndication(CircuitIndications.Standard, CircuitIndications.Standard);
                }
                else
                {
                    SetCircuitIndication(CircuitIndications.EqGraph, CircuitIndications.Standard, false);
                }
            }
            else if (_stateMachine.IsInMode(PMOnlineControl.On))
            {
                // In online On, only a sub-mode message that entered both On and SelectSources
                // sets MeasIO; any other message leaves the indication as it was.
                if (message is ISubModeChangedMessage)
                {
                    var stateMessage = message as ISubModeChangedMessage;
                    if (stateMessage.ModesEntered.Contains(PMOnlineControl.On)
                        && stateMessage.ModesEntered.Contains(PMSelectInputSources.SelectSources))
                    {
                        SetCircuitIndication(CircuitIndications.MeasIO, CircuitIndications.Standard, true);
                    }
                }
            }
            // -- should the Solo, Noise or TestTone modes be entered then color the devices and circuits
            else if (_stateMachine.IsInMode(PMOnlineControl.Solo) ||
                     _stateMachine.IsInMode(PMOnlineControl.Noise) ||
                     _stateMachine.IsInMode(PMOnlineControl.TestTone))
            {
                // Solo, Noise and TestTone all use the test-mode indication.
                SetCircuitIndicationToTestMode();
            }
            else if (_stateMachine.IsInMode(PMModeFunctions.Bandpass))
            {
                // This branch and the final else give the same EqGraph pair.
                SetCircuitIndication(CircuitIndications.EqGraph, CircuitIndications.EqGraph);
            }
            else
            {
                SetCircuitIndication(CircuitIndications.EqGraph, CircuitIndications.EqGraph);
            }

            if (!isLookMode) //no need to set Go Online look for the Look modes since the View Mode never changes
            {
                NotifyRibbonButtons();
                SetGoOnlineBackGround();
            }

            // Being in offline Configure after the indication step forces Bandpass device mode.
            if (_stateMachine.IsInMode(PMOfflineDesign.Configure))
            {
                _stateMachine.ChangeMode(PMDeviceMode.Bandpass);
            }
            // ShowBandpasses is re-notified on every mode change, whichever branch ran.
            NotifyOfPropertyChange(() => ShowBandpasses);
        }

        #endregion IPMAppStateHandler members

        

        #region EQ Analysis
        

        /// <summary>
        /// For an entering message, leaving Look turns analysis on and entering TestTone triggers
        /// an analysis. For a sub-mode message, leaving Look while in RunShow turns analysis on and
        /// entering Analyze triggers one. A message of both types runs both checks, and the
        /// mediator is resolved from IoC on each use.
        /// </summary>
        private void HandleEQAnalysis(IModeChangedMessage message)
        {
            var enteringMessage = message as IModeEnteringMessage;
            if (enteringMessage != null)
            {
                if (enteringMessage.ModesLeaving.Contains(PMOnlineControl.Look))
                {
                    IoC.Get<IEQGraphAnalysisMediator>()
                        .SetDoAnalysis(true);
                }
                if (enteringMessage.CallingMode.Equals(PMOnlineControl.TestTone))
                {
                    IoC.Get<IEQGraphAnalysisMediator>().TriggerAnalysis();
                }
            }

            var subModeMessage = message as ISubModeChangedMessage;
            if (subModeMessage != null)
            {
                if (subModeMessage.ModesLeft.Contains(PMOnlineControl.Look) && _stateMachine.IsInMode(PMOnlineControl.RunShow))
                {
                    IoC.Get<IEQGraphAnalysisMediator>()
                        .SetDoAnalysis(true);
                }
                if (subModeMessage.ModesEntered.Contains(PMModeFunctions.Analyze))
                {
                    IoC.Get<IEQGraphAnalysisMediator>().TriggerAnalysis();
                }
            }
        }


        #endregion EQ Analysis

        #endregion Localizable IPMVenueViewModel

    }
}

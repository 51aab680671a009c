/*
 * Registers which screens and one Explorer filter belong to each application mode, so that the
 * mode-transition machinery can look them up later. The constructor receives every view model and
 * both association collections by injection, checks them with GuardClause.Confirm, and stores them
 * in fields. Initialize then fills _modeToScreen and _modeToFilter; it reads the stored fields, so
 * it has to run after construction. Several modes share one screen, and one mode is registered
 * more than once.
 */
using System;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.PMComponents;
using PMComponents.Interfaces;

namespace PMShell
{
    /// <summary>
    /// Implements INeedInitialize, so the registrations happen in Initialize and not in the
    /// constructor, which only stores what it is given.
    /// </summary>
    internal class PMModeTransitionManager : IModeTransitionManager, INeedInitialize
    {
        private IExplorer _explorer;
        private IAddArrayTemplatesViewModel _addArrayTemplates;
        private IImportDesign _importDesign;
        private IPMProducts _addSpeakers;
        private IAddAmplifiers _addAmplifiers;
        private readonly ISetSpeakerTuningsViewModel _setSpeakerTunings;
        private ISignalGeneratorViewModel _signalGenerator;
        private IModeToScreenAssociationCollection _modeToScreen;
        private IModeToFilterAssociationCollection _modeToFilter;
        private IMatchDevicesToolboxViewModel _matchDevicesToolbox;
        private IEQTuningPanelViewModel _eqTuningPanelViewModel;
        private IGroupArrayTaperingViewModel _groupArrayTaperingViewModel;
        private IGroupingToolboxViewModel _groupingToolBox;
        private IPMVenueViewModel _pmVenueViewModel;

        private IOnlineDevicesToolboxViewModel _onlineDevicesToolboxViewModel;
        private IMeasurementControlPanelViewModel _msrmtControlPanelVM;
        private IMeasurementDisplayViewModel _msrmtDisplayVM;

        public PMModeTransitionManager(IExplorer explorer, IAddArrayTemplatesViewModel addArrayTemplates,
            IImportDesign importDesign,
            IPMProducts addSpeakers, ISetSpeakerTuningsViewModel setSpeakerTunings,
            ISignalGeneratorViewModel signalGenerator,
            IModeToScreenAssociationCollection modeToScreen, IModeToFilterAssociationCollection modeToFilter,
            IMatchDevicesToolboxViewModel matchDevicesToolbox,
            IEQTuningPanelViewModel eqTuningPanelViewModel,
            IGroupArrayTaperingViewModel groupArrayTaperingViewModel,
            IPMVenueViewModel pmVenueViewModel,
            IGroupingToolboxViewModel groupToolBox,
            IAddAmplifiers addAmplifiers,
            IOnlineDevicesToolboxViewModel onlineDevicesToolboxViewModel,
            IMeasurementControlPanelViewModel msrmtControlPanelVM,
            IMeasurementDisplayViewModel msrmtDisplayVM)
        {
            // The listed dependencies are passed to GuardClause.Confirm together with the class
            // name, before any field is assigned.
            GuardClause.Confirm("PMModeTransitionManager", explorer, addArrayTemplates, importDesign, addSpeakers, setSpeakerTunings, signalGenerator, modeToScreen, modeToFilter, matchDevicesToolbox, eqTuningPanelViewModel, pmVenueViewModel, groupToolBox, addAmplifiers,
                onlineDevicesToolboxViewModel,
                msrmtControlPanelVM, msrmtDisplayVM
                );

            _explorer = explorer;
            _addArrayTemplates = addArrayTemplates;
            _importDesign = importDesign;
            _addSpeakers = addSpeakers;
            _setSpeakerTunings = setSpeakerTunings;
            _signalGenerator = signalGenerator;
            _modeToScreen = modeToScreen;
            _modeToFilter = modeToFilter;
            _matchDevicesToolbox = matchDevicesToolbox;
            _eqTuningPanelViewModel = eqTuningPanelViewModel;
            _groupArrayTaperingViewModel = groupArrayTaperingViewModel;
            _groupingToolBox = groupToolBox;
            _pmVenueViewModel = pmVenueViewModel;
            _addAmplifiers = addAmplifiers;
            _onlineDevicesToolboxViewModel = onlineDevicesToolboxViewModel;

            _msrmtControlPanelVM = msrmtControlPanelVM;
            _msrmtDisplayVM = msrmtDisplayVM;
        }

        /// <summary>
        /// Each AddAssociation call pairs an array of Enum mode values with one screen or with an
        /// array of IViewAware screens. How a repeated mode key is stored depends on the
        /// collection's implementation.
        /// </summary>
        public void Initialize()
        {
            _modeToScreen.AddAssociation(new Enum[] {PMOfflineDesign.ArrayTemplates}, _addArrayTemplates);
            _modeToScreen.AddAssociation(new Enum[] {PMOfflineDesign.AddSpeakers}, _addSpeakers);
            _modeToScreen.AddAssociation(new Enum[] {PMOfflineDesign.ImportEngines}, _importDesign);
            // The `as IViewAware` cast yields null when the amplifiers instance does not implement
            // IViewAware, and that null is what would be registered.
            _modeToScreen.AddAssociation(new Enum[] {PMOfflineDesign.AddProducts}, _addAmplifiers as IViewAware);
            _modeToScreen.AddAssociation(new Enum[] {PMOnlineControl.DeviceSelection}, _matchDevicesToolbox);
            // The same match-devices toolbox serves both the online-control and pre-show
            // device-selection modes.
            _modeToScreen.AddAssociation(new Enum[] {PMPreShowWorkflow.DeviceSelection}, _matchDevicesToolbox);
            // PMOnlineControl.DeviceSelection is registered a second time, here with the
            // online-devices toolbox, after the match-devices toolbox above.
            _modeToScreen.AddAssociation(new Enum[] {PMOnlineControl.DeviceSelection}, _onlineDevicesToolboxViewModel);
            
            _modeToScreen.AddAssociation(new Enum[] {PMModeFunctions.EQTuning}, _eqTuningPanelViewModel);
            _modeToScreen.AddAssociation(new Enum[] {PMModeFunctions.ArrayTapering}, _groupArrayTaperingViewModel);

            // The six online-control modes from here down all map to the single grouping toolbox
            // instance.
            _modeToScreen.AddAssociation(new Enum[] {PMOnlineControl.ModeSelection}, _groupingToolBox);
            _modeToScreen.AddAssociation(new Enum[] {PMOnlineControl.NetworkDiscovery}, _groupingToolBox);
            _modeToScreen.AddAssociation(new Enum[] {PMOnlineControl.Bootup}, _groupingToolBox);
            _modeToScreen.AddAssociation(new Enum[] {PMOnlineControl.BootupDeviceDiscovery}, _groupingToolBox);
            _modeToScreen.AddAssociation(new Enum[] {PMOnlineControl.BootupProductDiscovery}, _groupingToolBox);
            _modeToScreen.AddAssociation(new Enum[] {PMOnlineControl.ArrayTaperConfiguration}, _groupingToolBox);

            // This is the only filter association. EQTuning mode gets
            // ExplorerFilter.IncludeOnlyOnline, and the trailing true is interpreted by the filter
            // collection.
            _modeToFilter.AddAssociation(new Enum[] {PMModeFunctions.EQTuning}, ExplorerFilter.IncludeOnlyOnline, true);

            // The three measurement-show modes each receive the same three screens as one array,
            // so that they are associated together.
            _modeToScreen.AddAssociation(new Enum[] {PMMeasurementShow.SelectArray},
                new IViewAware[]
                {_groupingToolBox, _eqTuningPanelViewModel, _msrmtControlPanelVM});

            _modeToScreen.AddAssociation(new Enum[] {PMMeasurementShow.Configuration},
                new IViewAware[]
                {_groupingToolBox, _eqTuningPanelViewModel, _msrmtControlPanelVM});

            _modeToScreen.AddAssociation(new Enum[] {PMMeasurementShow.Measurement},
                new IViewAware[]
                {_groupingToolBox, _eqTuningPanelViewModel, _msrmtControlPanelVM});
        }
    }
}

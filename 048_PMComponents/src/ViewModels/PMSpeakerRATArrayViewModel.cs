/*
 * Drives a speaker array that belongs to a repeating or distributed-subwoofer group. It exposes
 * the command that opens the group options dialog, applies the chosen options to every array under
 * the same master template, and keeps orientation, circuiting and selection in step.
 * OnOpenRATSettings collects the sibling arrays through GetAssociatedViewModels and shows the
 * options dialog. It then compares the old and new settings, may show the dialog a second time to
 * confirm, and passes the work to a helper chosen by array type. Selection runs both ways through
 * the SGF mediator: the IsSelected setter reports to it and Handle takes its broadcasts.
 */
using Caliburn.Micro;
using Foundation;
using Foundation.Events;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents.Interfaces;
using PMComponents.RepeatingArrayTemplateHelper;
using PMComponents.SystemGroupFormat;
using Storage.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Utilities;
using Utilities.ViewModels;

namespace PMComponents.ViewModels
{
    /// <summary>
    /// Lets the same view model be shown with either a vertical or a horizontal array view.
    /// </summary>
    [Foundation.Extensions.UseMultipleView(new[] { "PMComponents.Views.PMSpeakerArray.VerticalArray", "PMComponents.Views.PMSpeakerArray.HorizontalArray" })]
    public class PMSpeakerRATArrayViewModel : PMSpeakerArrayViewModel, IPMSpeakerRATArrayViewModel
    {
        // Carries selection between this array and the other group members. It is used in
        // IsSelected and Handle, and Dispose unregisters from it.
        private readonly ISGFSelectionMediator _mediator;
        public Utilities.RelayCommand OpenRATSettings { get; protected set; }
        private readonly RepeatingArrayTemplateHelper.RATHelperFactory _RATHelperFactory;

        // Read from the current options on every access, so a change of ArrayType takes effect at
        // once without any cached copy.
        private bool _isDSW { get { return this.CircuitGridModel.RepeatingArrayOptions.ArrayType == DroppedArrayType.DistributedSubwoofer; } }


        #region RATSettings Command
        // Enables the settings command only in the offline-design Off mode, only when options
        // exist, and only when the group is not of mixed orientation. In every other case it
        // returns false.
        protected bool CanRATSettingsCommand()
        {
            var canRATSettingsExecute = false;
            if (_stateMachine.IsInMode(PMOfflineDesign.Off)
                && CircuitGridModel != null
                && CircuitGridModel.RepeatingArrayOptions != null)
            {
                canRATSettingsExecute = !this.CircuitGridModel.RepeatingArrayOptions.IsMixedOrientation;
            }
            return canRATSettingsExecute;
        }

        public ISGFIdentifier SGFIdentifier => CircuitGridModel as ISGFIdentifier;

        // Distributed-subwoofer groups use the DistributedSubwooferArray template; every other
        // array type falls back to RepeatingArray.
        public SGFCreationTemplate CreationTemplate => _isDSW ? SGFCreationTemplate.DistributedSubwooferArray : SGFCreationTemplate.RepeatingArray;
        

        // Returns the two enum names in a fixed order, StackedOnEnd first. These are the strings
        // the Orientation setter can parse back.
        public IEnumerable<string> GetOrientationOptions()
        {
            return new List<string>
            {
                DistributedSubwooferOrientation.StackedOnEnd.ToString(),
                DistributedSubwooferOrientation.SideToSide.ToString()
            };
        }

        public string Orientation
        {
            get
            {
                // Reports the orientation from IsStackedOnEnd, so only these two values can ever
                // be read back.
                return this.IsStackedOnEnd ? DistributedSubwooferOrientation.StackedOnEnd.ToString() : DistributedSubwooferOrientation.SideToSide.ToString();
            }
            set
            {
                DistributedSubwooferOrientation result;
                // A blank or unparsable value is ignored and the orientation stays as it was.
                // Enum.TryParse also accepts numeric strings of defined values.
                if (!String.IsNullOrWhiteSpace(value))
                {
                    if (Enum.TryParse<DistributedSubwooferOrientation>(value, out result))
                    {
                        SetDistributedSubwooferOrientation(result);
                        // Clears the selection and refits the view after the layout changes,
                        // because the array's shape on the surface changes with its orientation.
                        Surface.UnselectAll();
                        Surface.ZoomToFit();
                    }
                }               
            }
        }

        public void SetDistributedSubwooferOrientation(DistributedSubwooferOrientation value)
        {
            // Only StackedOnEnd sets the flag; any other enum value counts as side-to-side.
            this.CircuitGridModel.IsStackedOnEnd = value == DistributedSubwooferOrientation.StackedOnEnd;

            // Circuiting is updated before the change notifications so the views redraw against
            // the new cell layout.
            this.UpdateCellCircuiting();
            // Setting these to update the views on the orientation change
            this.NotifyOfPropertyChange(() => DisplayState);
            this.NotifyOfPropertyChange(() => InvertYAxis);
            this.NotifyOfPropertyChange(() => StackedOnEndTransformInverse);
        }

        // Stores the rack orientation, then rebuilds the circuit. With refreshCircuiting true it
        // reinitializes the circuiting; with false it only refreshes the existing circuit. Both
        // paths end with UpdateCellCircuiting.
        public void SetUpdateHouseOrientation(HouseOrientation orientation, bool refreshCircuiting)
        {
            AssociatedRackOrientation = orientation;
            this.NotifyOfPropertyChange(() => ArrayHouseOrientation);
            if (refreshCircuiting)
            {
                this.CircuitGridModel.ReInitializeCircuiting();
                this.UpdateCellCircuiting();
            }
            else
            {
                this.CircuitGridModel.RefreshCircuit();
                this.UpdateCellCircuiting();
            }
        }

        // Copies master control from another container only when three things hold: the group is a
        // distributed subwoofer, it lacks inside-out symmetry, and vm is a
        // SpeakerCollectionBaseViewModel. In every other case it does nothing.
        public void UpdateMasterControl(ICircuitableContainerViewModel vm)
        {
            if (_isDSW)
            {
                if (!this.CircuitGridModel.RepeatingArrayOptions.HasInsideOutSymmetry)
                {
                    if (vm is SpeakerCollectionBaseViewModel)
                    {
                        this.CircuitGridModel.UpdateMasterControl(vm.CircuitGridModel);
                    }
                }
            }
        }

        public PMSpeakerRATArrayViewModel(INodeCollection model,
            VenueViewPresenter presenter,
            ISurface parent,
            IVenueModel venueModel,
            IPMVenueViewModelFactory viewModelFactory,
            IEventAggregator events,
            IIOCardDialogFactory ioCardDialogFactory,
            IStateMachine stateMachine,
            IWpfDeviceScreenManager wpfDeviceScreenManager,
            INetworkSynchronizationVmFactory stateMachineViewModelFactory,
            IMasterPanelGalleryViewModel masterPanelGalleryViewModel,
            IWindowGovernor windowGovernor,
            Foundation.Interfaces.Controls.IDeviceCount numericPad,
            IContainerPanelFactory containerPanelFactory,
            INodeAggregator ncm,
            INodeEvents nodeEvents,
            ProductInfoCollection prodInfo,
            IDiscoveryManager dm,
            IAssociateAmpsUtility associateAmpsUtility,
            IArrayConfigViewModelFactory arrayConfigVMFactory,
            ISGFSelectionMediator mediator)
            : base(model, presenter, parent, venueModel, viewModelFactory, events, ioCardDialogFactory, stateMachine, wpfDeviceScreenManager, stateMachineViewModelFactory, masterPanelGalleryViewModel, windowGovernor, numericPad, containerPanelFactory, ncm, nodeEvents, prodInfo, dm, associateAmpsUtility, arrayConfigVMFactory)
        {
            _mediator = mediator;
            _RATHelperFactory = new RATHelperFactory();
            // The command runs OnOpenRATSettings and is re-evaluated through
            // CanRATSettingsCommand.
            this.OpenRATSettings = new Utilities.RelayCommand(o =>
            {
                OnOpenRATSettings();
            }, o => CanRATSettingsCommand());
        }

        /// <summary>
        /// Opens the RAT setting and update the controls 
        /// </summary>
        void OnOpenRATSettings()
        {
            var avm = GetAssociatedViewModels();
            var isSelectionMixed = false;
            var isSelectionDifferent = false;

            // assign board popup selection based on arrays group configuration
            if (_isDSW)
            {
                var allArraysHaveMatchingOrantation = avm.All(d =>
                d.CircuitGridModel.RepeatingArrayOptions.DistributedSubwooferOrientation == CircuitGridModel.RepeatingArrayOptions.DistributedSubwooferOrientation);
                if (allArraysHaveMatchingOrantation)
                {
                    isSelectionMixed = false;
                    isSelectionDifferent = true;
                }
                else
                {
                    isSelectionMixed = true;
                    isSelectionDifferent = false;
                }
            }

            IWindowGovernor windowGovernor = IoC.Get<IWindowGovernor>();
            IRepeatingArrayOptionsViewModel repeatingArrayOptionsViewModel = IoC.Get<IRepeatingArrayOptionsViewModel>();
            // The dialog edits a new RepeatingArrayOptions built from the current options, not the
            // model's instance. The comparison below then sees the existing and the edited values
            // side by side.
            repeatingArrayOptionsViewModel.SetRepeatingArrayOptions(new RepeatingArrayOptions(this.CircuitGridModel.RepeatingArrayOptions), isSelectionDifferent, isSelectionMixed);
            // Only an explicit true (OK) goes on; false or null (cancel or closed) leaves
            // everything unchanged.
            Nullable<bool> result = windowGovernor.ShowDialog(repeatingArrayOptionsViewModel, null, null);
            if (result.HasValue && result.Value)
            {
                IRepeatingArrayOptions existingRepeatingArrayOptions = this.CircuitGridModel.RepeatingArrayOptions;
                IRepeatingArrayOptions newRepeatingArrayOptions = repeatingArrayOptionsViewModel.RepeatingArrayOptions;
                bool hasArrays = avm.Any(a => a.IsEmpty == false);
                // Looks only at this array's models. All returns true on an empty set, so
                // hasArrays guards it: with no non-empty arrays, hasSubs is false.
                bool hasSubs = hasArrays && SpeakerArrayHelpers.GetAllModels(this.CircuitGridModel).All(o => o.IsSub);
                bool isDifferent = RATSettingsHelper.AreArraysDifferent(avm);

                RATSettingsComparer settingComparer = new RATSettingsComparer(existingRepeatingArrayOptions, newRepeatingArrayOptions, hasArrays, isDifferent, hasSubs);
                if (settingComparer.HasSettingsChanged)
                {
                    // When the change needs confirmation, the same dialog view model is shown
                    // again. Setting ChangedSettings switches it from the settings to the list of
                    // changes.
                    if (settingComparer.ShowConfirmationDialog)
                    {
                        repeatingArrayOptionsViewModel.ChangedSettings = settingComparer.GetChangedSettings();

                        result = windowGovernor.ShowDialog(repeatingArrayOptionsViewModel, null, null);
                        if (result.HasValue && result.Value)
                        {
                            // After the confirmation, the stored RAT values of every associated
                            // array are reset before the new options are applied.
                            RATSettingsHelper.ResetRATValues(avm);

                            EvaluateRepeatingoptions(settingComparer, newRepeatingArrayOptions, avm, isDifferent);
                        }
                    }
                    else
                    {
                        EvaluateRepeatingoptions(settingComparer, newRepeatingArrayOptions, avm, isDifferent);
                    }
                }
            }
        }

        // Picks a helper by the new array type. If the factory returns none, nothing is applied
        // and no configuration event is published.
        private void EvaluateRepeatingoptions(RATSettingsComparer settingComparer, IRepeatingArrayOptions repeatingArrayOptions, IEnumerable<ICircuitableContainerViewModel> existingCollection, bool areArraysDifferent) 
        {
            var ratObj = _RATHelperFactory.Create(repeatingArrayOptions.ArrayType, Surface);
            if (ratObj != null)
            {
                ratObj.Evaluate(settingComparer, repeatingArrayOptions, existingCollection, areArraysDifferent);
                // Tells listeners that the SGF group configuration has changed, but only after the
                // helper has evaluated it.
                _events.Publish(new SGFConfigurationChangedEvent(this), (null));
            }
        }
        #endregion

        // Returns all the arrays that belong to the same master template as this array
        IEnumerable<ICircuitableContainerViewModel> GetAssociatedViewModels()
        {
            var associatedArrays = new List<ICircuitableContainerViewModel>();

            // First finds the template whose children include this array's key; First throws if
            // there is none. Its ParentGuid then gives the master template.
            var masterTemplate = GroupingToolboxViewModel.GetTemplate(GroupingToolboxViewModel.AllTemplates.First(t => t.ArrayChildrenKeys.Contains(this.Key)).ParentGuid);
            // Gathers every template under that master in TemplateIndex order and flattens their
            // child keys. For example, index 0 holding A and B and index 1 holding C gives A, B,
            // C.
            var arrayTemplates = GroupingToolboxViewModel.AllTemplates.Where(t => t.ParentGuid == masterTemplate.GuidId).OrderBy(t => t.TemplateIndex).SelectMany(t => t.ArrayChildrenKeys);

            foreach (var arrayTemplate in arrayTemplates)
            {
                // Keys that do not resolve on the surface to a circuitable container are skipped,
                // so the result can be shorter than the key list.
                var itemVm = (Surface.Find(arrayTemplate) as ICircuitableContainerViewModel);
                if (itemVm != null)
                {
                    associatedArrays.Add(itemVm);
                }
            }

            return associatedArrays;            
        }

        #region IHaveSGFIdentity
        public override bool IsSelected
        {
            get { return base.IsSelected; }
            set
            {
                base.IsSelected = value;
                // Every local selection change is also reported to the mediator so that the other
                // group members can follow.
                _mediator.SetSelection(this, value);
            }
        }
        #endregion

        #region IHandleSGFSelection
        /// <summary>
        /// Handles global select/deselect
        /// </summary>
        public void Handle(bool isSelected)
        {
            // Writes to base.IsSelected, not to this class's setter, so a broadcast from the
            // mediator is not sent back to it.
            base.IsSelected = isSelected;
        }

        #endregion

        #region IDisposable
        /// <summary>
        /// Tracks to see if we've already been disposed...
        /// </summary>
        bool _disposed;

        public override void Dispose()
        {
            // Repeat calls return at once, so the mediator is unregistered only once.
            if (_disposed)
            {
                return;
            }

            _mediator.UnRegister(this);
            _disposed = true;
            base.Dispose();
        }
        #endregion

        #region Override ISpeakerCollectionBaseViewModel
        // A null CircuitGridModel makes this a no-op. For a new addition, the name of the template
        // holding this key is also refreshed, if such a template exists.
        public void UpdateArrayName(string value, bool newAddition)
        {
            if (CircuitGridModel != null)
            {
                CircuitGridModel.UpdateArrayName(value);
                if (newAddition)
                {
                    var template = GroupingToolboxViewModel.AllTemplates.FirstOrDefault(x => x.ArrayChildrenKeys.Contains(Key));
                    template?.UpdateTemplateName();
                }
            }
        }
        #endregion
    }
}

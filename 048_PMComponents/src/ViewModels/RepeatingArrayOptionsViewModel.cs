/*
 * Backs the group options dialog. RATOptionCollection holds three two-way choices (configuration,
 * orientation, symmetry); each writes the user's pick straight into the IRepeatingArrayOptions
 * given to Set. RepeatingArrayOptionsViewModel holds that options object and exposes the array
 * count and hardware link. It chooses labels and which choices appear from the array type, and
 * closes with true or false from OK, Enter or Cancel. Assigning ChangedSettings switches the same
 * dialog into its confirmation display.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using Utilities;

namespace PMComponents.ViewModels
{
    public class RATOptionCollection : IEnumerable<object>
    {
        /// <summary>
        /// Enumerated in the order configuration, orientation, symmetry, which is the order the
        /// dialog lists them.
        /// </summary>
        private readonly List<object> _collection;
        /// <summary>
        /// The options object that the three option actions write into. It is null until Set is
        /// called, so items must not change before then.
        /// </summary>
        private IRepeatingArrayOptions _options;
        private RATOption<RepeatingArrayOrientation> _configuration;
        private RATOption<DistributedSubwooferOrientation> _orientation;
        private RATOption<RATSymmetry> _symmetry;

        public RATOptionCollection()
        {
            HLogger.Debug("RATOptionCollection: Constructor Entry", "RepeatingArrayOptions");

            IEnumDescConverterCache enumDescConverterCache = ServiceLocator.Instance.GetService<IEnumDescConverterCache>();
            HLogger.Trace("RATOptionCollection: Retrieved IEnumDescConverterCache service", "RepeatingArrayOptions");

            HLogger.Trace("RATOptionCollection: Creating Configuration option", "RepeatingArrayOptions");
            // The action lambdas read _options when they run, not when they are created, so they
            // follow whatever object the latest Set call supplied.
            _configuration = new RATOption<RepeatingArrayOrientation>("Configuration",
                RepeatingArrayOrientation.Vertical, RepeatingArrayOrientation.Horizontal,
                c => _options.RepeatingArrayOrientation = c, enumDescConverterCache);

            HLogger.Trace("RATOptionCollection: Creating Orientation option", "RepeatingArrayOptions");
            _orientation = new RATOption<DistributedSubwooferOrientation>("Orientation",
                DistributedSubwooferOrientation.Classic, DistributedSubwooferOrientation.Render,
                c => _options.DistributedSubwooferOrientation = c, enumDescConverterCache);

            HLogger.Trace("RATOptionCollection: Creating Symmetry option", "RepeatingArrayOptions");
            _symmetry = new RATOption<RATSymmetry>("Symmetry",
                RATSymmetry.Symmetric, RATSymmetry.Standard,
                c => _options.Symmetry = c, enumDescConverterCache);

            _collection = new List<object> { _configuration, _orientation, _symmetry };
            HLogger.Debug("RATOptionCollection: Constructor Exit - Collection initialized with 3 options", "RepeatingArrayOptions");
        }

        public void Set(IRepeatingArrayOptions options, bool displayConfiguration, bool displayOrientation,
            bool allowSelection, bool isMixedConfiguration)
        {
            HLogger.Information($"RATOptionCollection.Set: Entry - displayConfiguration={displayConfiguration}, displayOrientation={displayOrientation}, allowSelection={allowSelection}, isMixedConfiguration={isMixedConfiguration}",
                "RepeatingArrayOptions");

            _options = options;
            HLogger.Debug($"RATOptionCollection.Set: Setting configuration to {_options.RepeatingArrayOrientation}", "RepeatingArrayOptions");
            // Configuration is visible only when displayConfiguration is true and enabled only
            // when allowSelection is true.
            _configuration.Set(_options.RepeatingArrayOrientation, displayConfiguration, allowSelection);

            HLogger.Debug($"RATOptionCollection.Set: Setting orientation to {_options.DistributedSubwooferOrientation}", "RepeatingArrayOptions");
            // isMixedConfiguration is passed as forceUncheck, so a mixed group shows neither
            // orientation item checked.
            _orientation.Set(_options.DistributedSubwooferOrientation, displayOrientation, allowSelection, isMixedConfiguration);

            HLogger.Debug($"RATOptionCollection.Set: Setting symmetry to {_options.Symmetry}", "RepeatingArrayOptions");
            // Symmetry is always shown and enabled, whatever the other flags say.
            _symmetry.Set(_options.Symmetry, true, true);

            HLogger.Information("RATOptionCollection.Set: Exit - All options configured", "RepeatingArrayOptions");
        }

        /// <summary>
        /// Detaches all three options from their items. The handlers are attached only in the
        /// RATOption constructors, and Set does not attach them again.
        /// </summary>
        public void Clear()
        {
            HLogger.Information("RATOptionCollection.Clear: Entry - Clearing all options", "RepeatingArrayOptions");
            _configuration.Clear();
            _orientation.Clear();
            _symmetry.Clear();
            HLogger.Debug("RATOptionCollection.Clear: Exit", "RepeatingArrayOptions");
        }

        public IEnumerator<object> GetEnumerator()
        {
            HLogger.Trace("RATOptionCollection.GetEnumerator: Returning collection enumerator", "RepeatingArrayOptions");
            return _collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            HLogger.Trace("RATOptionCollection.GetEnumerator (non-generic): Returning collection enumerator", "RepeatingArrayOptions");
            return _collection.GetEnumerator();
        }
    }

    public class RepeatingArrayOptionsViewModel : Caliburn.Micro.Screen, IRepeatingArrayOptionsViewModel
    {
        private string _displayNumber = string.Empty;
        private IRepeatingArrayOptions _repeatingArrayOptions;
        private bool _showSettings = true;
        private ChangedSettingsMessage _changedSettings;

        public RepeatingArrayOptionsViewModel()
        {
            HLogger.Debug("RepeatingArrayOptionsViewModel: Constructor Entry", "RepeatingArrayOptions");
            DisplayName = string.Empty;

            HLogger.Trace("RepeatingArrayOptionsViewModel: Creating RATOptionCollection", "RepeatingArrayOptions");
            Options = new RATOptionCollection();
            HLogger.Debug("RepeatingArrayOptionsViewModel: Constructor Exit", "RepeatingArrayOptions");
        }

        public bool IsDistributedSubwoofer
        {
            // Reads through RepeatingArrayOptions, so it needs SetRepeatingArrayOptions to have
            // been called first.
            get { return RepeatingArrayOptions.ArrayType == DroppedArrayType.DistributedSubwoofer; }
        }

        public string DisplayNumber
        {
            get { return _displayNumber; }
            private set
            {
                string oldValue = _displayNumber;
                _displayNumber = value;
                HLogger.Debug($"RepeatingArrayOptionsViewModel.DisplayNumber: Changed from '{oldValue}' to '{value}'", "RepeatingArrayOptions");
                NotifyOfPropertyChange(() => DisplayNumber);
            }
        }

        public int NumberOfArrays
        {
            get { return RepeatingArrayOptions.RepeatingArrayCount; }
            set
            {
                int oldValue = RepeatingArrayOptions.RepeatingArrayCount;
                HLogger.Information($"RepeatingArrayOptionsViewModel.NumberOfArrays: Changing from {oldValue} to {value}", "RepeatingArrayOptions");
                // Writes straight into the options object held by the dialog, not into any stored
                // copy.
                RepeatingArrayOptions.RepeatingArrayCount = value;
                NotifyOfPropertyChange(() => NumberOfArrays);
            }
        }

        public RATOptionCollection Options { get; private set; }

        public bool LinkHardwareConfiguration
        {
            get { return RepeatingArrayOptions.LinkHardwareConfiguration; }
            set
            {
                bool oldValue = RepeatingArrayOptions.LinkHardwareConfiguration;
                HLogger.Information($"RepeatingArrayOptionsViewModel.LinkHardwareConfiguration: Changing from {oldValue} to {value}", "RepeatingArrayOptions");
                // Like NumberOfArrays, this mutates the held options object directly.
                RepeatingArrayOptions.LinkHardwareConfiguration = value;
                NotifyOfPropertyChange(() => LinkHardwareConfiguration);
            }
        }

        public IRepeatingArrayOptions RepeatingArrayOptions
        {
            get { return _repeatingArrayOptions; }
        }

        /// <summary>
        /// Stores the caller's object as it is; every later edit in the dialog changes that same
        /// object, which the caller then reads back.
        /// </summary>
        public void SetRepeatingArrayOptions(IRepeatingArrayOptions options, bool allowSelection, bool isMixedConfiguration = false)
        {
            HLogger.Information($"RepeatingArrayOptionsViewModel.SetRepeatingArrayOptions: Entry - allowSelection={allowSelection}, isMixedConfiguration={isMixedConfiguration}", "RepeatingArrayOptions");
            _repeatingArrayOptions = options;
            HLogger.Debug($"RepeatingArrayOptionsViewModel.SetRepeatingArrayOptions: ArrayType={options?.ArrayType}, RepeatingArrayCount={options?.RepeatingArrayCount}", "RepeatingArrayOptions");

            DisplayName = IsDistributedSubwoofer ? "Subwoofer Group Options" : "Group Options";
            HLogger.Trace($"RepeatingArrayOptionsViewModel.SetRepeatingArrayOptions: DisplayName set to '{DisplayName}'", "RepeatingArrayOptions");

            DisplayNumber = IsDistributedSubwoofer ? "Number of Positions" : "Number of Arrays";
            HLogger.Trace($"RepeatingArrayOptionsViewModel.SetRepeatingArrayOptions: DisplayNumber set to '{DisplayNumber}'", "RepeatingArrayOptions");

            // Configuration is shown only for ordinary arrays and orientation only for distributed
            // subwoofers. For example, a distributed subwoofer gets displayConfiguration false and
            // displayOrientation true.
            Options.Set(_repeatingArrayOptions, !IsDistributedSubwoofer, IsDistributedSubwoofer, allowSelection, isMixedConfiguration);
            HLogger.Information($"RepeatingArrayOptionsViewModel.SetRepeatingArrayOptions: Exit", "RepeatingArrayOptions");
        }

        public void OnOK()
        {
            HLogger.Information("RepeatingArrayOptionsViewModel.OnOK: User pressed OK button", "RepeatingArrayOptions");
            Close(true);
        }

        public void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e == null) 
                return;

            // Enter acts like OK. Marking the key handled stops it from being processed further.
            if (e.Key == Key.Return)
            {
                OnOK();
                e.Handled = true;
            }
        }

        public void OnCancel()
        {
            HLogger.Information("RepeatingArrayOptionsViewModel.OnCancel: User pressed Cancel button", "RepeatingArrayOptions");
            Close(false);
        }

        private void Close(bool result)
        {
            HLogger.Debug($"RepeatingArrayOptionsViewModel.Close: Entry - result={result}", "RepeatingArrayOptions");
            HLogger.Information($"RepeatingArrayOptionsViewModel.Close: result={result}, DisplayName='{DisplayName}', DisplayNumber='{DisplayNumber}', NumberOfArrays={NumberOfArrays}, IsDistributedSubwoofer={IsDistributedSubwoofer}, LinkHardwareConfiguration={LinkHardwareConfiguration}, ShowSettings={ShowSettings}, RepeatingArrayOrientation={RepeatingArrayOptions?.RepeatingArrayOrientation}, DistributedSubwooferOrientation={RepeatingArrayOptions?.DistributedSubwooferOrientation}, Symmetry={RepeatingArrayOptions?.Symmetry}",
                "RepeatingArrayOptions");

            // Detaches the option handlers before closing. TryClose then ends the dialog with
            // result as its dialog result.
            Options.Clear();
            HLogger.Trace("RepeatingArrayOptionsViewModel.Close: Options cleared, calling TryClose", "RepeatingArrayOptions");
            TryClose(result);
            HLogger.Debug("RepeatingArrayOptionsViewModel.Close: Exit", "RepeatingArrayOptions");
        }

        public bool ShowSettings
        {
            get { return _showSettings; }
            private set
            {
                bool oldValue = _showSettings;
                _showSettings = value;
                HLogger.Debug($"RepeatingArrayOptionsViewModel.ShowSettings: Changed from {oldValue} to {value}", "RepeatingArrayOptions");
                NotifyOfPropertyChange(() => ShowSettings);
            }
        }

        public ChangedSettingsMessage ChangedSettings
        {
            get { return _changedSettings; }
            // Also hides the settings (ShowSettings false), so showing the same instance again
            // displays the list of changes instead of the editable options.
            set
            {
                HLogger.Debug("RepeatingArrayOptionsViewModel.ChangedSettings: Setting new ChangedSettingsMessage", "RepeatingArrayOptions");
                _changedSettings = value;
                ShowSettings = false;
                NotifyOfPropertyChange(() => ChangedSettings);
            }
        }
    }
}

/*
 * Backs the speaker defaults options page: every setter writes its value straight into
 * _prefsContainer.PMPrefs and raises a change notification with no equality check, so each
 * assignment is stored even when nothing changed. When the view loads, Initialize copies the
 * stored modes back through those setters and rebuilds the default rack choices, falling back to
 * the "<Let PM decide>" entry when the stored rack is not offered.
 */
using System;
using System.Collections.ObjectModel;
using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using PMComponents;
using TELTANEX.VALRIBEX.Storage;

namespace PMShell.Options
{
    public class SpeakerSettingsViewModel : ViewAware, IOptionsPage
    {
        readonly IPMSupportOptions _prefsContainer;

        /// <summary>
        /// GuardClause.Confirm checks the options container before it is kept.
        /// </summary>
        public SpeakerSettingsViewModel(IPMSupportOptions prefsContainer)
        {
            HLogger.Debug("SpeakerSettingsViewModel: Constructor - Creating Speaker Settings page");
            GuardClause.Confirm("SpeakerSettingsViewModel constructor.", prefsContainer);
            _prefsContainer = prefsContainer;
        }

        #region Properties
        
        public SubwooferModes DefaultAmpModeG28
        {
            get { return _defaultAmpModeG28; }
            set
            {
                _defaultAmpModeG28 = value;
                _prefsContainer.PMPrefs.DefaultAmpModeG28 = value;
                NotifyOfPropertyChange(() => DefaultAmpModeG28);
            }
        }

        public SubwooferModes DefaultAmpModeS28
        {
            get { return _defaultAmpModeS28; }
            set
            {
                _defaultAmpModeS28 = value;
                _prefsContainer.PMPrefs.DefaultAmpModeS28 = value;
                NotifyOfPropertyChange(() => DefaultAmpModeS28);
            }
        }

        public SubwooferModes DefaultAmpModeS25
        {
            get { return _defaultAmpModeS25; }
            set
            {
                _defaultAmpModeS25 = value;
                _prefsContainer.PMPrefs.DefaultAmpModeS25 = value;
                NotifyOfPropertyChange(() => DefaultAmpModeS25);
            }
        }

        public string DefaultRack
        {
            get { return _defaultRack; }
            set
            {
                _defaultRack = value;
                _prefsContainer.PMPrefs.DefaultRack = value;
                NotifyOfPropertyChange(() => DefaultRack);
            }
        }

        public ObservableCollection<string> DefaultRackChoices { get; private set; }

        public SmallboxModes DefaultVRX900Mode
        {
            get { return _defaultVRX900Mode; }
            set
            {
                _defaultVRX900Mode = value;
                _prefsContainer.PMPrefs.DefaultVRX900Mode = value;
                NotifyOfPropertyChange(() => DefaultVRX900Mode);
            }
        }

        public SmallboxModes DefaultVTXMMode
        {
            get { return _defaultVTXMMode; }
            set
            {
                _defaultVTXMMode = value;
                _prefsContainer.PMPrefs.DefaultVTXMMode = value;
                NotifyOfPropertyChange(() => DefaultVTXMMode);
            }
        }

        /// <summary>
        /// The property name drops the Mode suffix but maps to PMPrefs.DefaultVTXV20Mode.
        /// </summary>
        public VTX_V20Modes DefaultVTXV20
        {
            get { return _defaultVTXV20Mode; }
            set
            {
                _defaultVTXV20Mode = value;
                _prefsContainer.PMPrefs.DefaultVTXV20Mode = value;
                NotifyOfPropertyChange(() => DefaultVTXV20);
            }
        }

        /// <summary>
        /// Starts false here; it is not stored in the preferences and changes only when assigned.
        /// </summary>
        bool _isControlsEnabled;
        public bool IsControlsEnabled
        {
            get { return _isControlsEnabled; }
            set
            {
                if (_isControlsEnabled == value)
                    return;

                _isControlsEnabled = value;
                NotifyOfPropertyChange(() => IsControlsEnabled);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Initialize runs after the base handler on every view load, rebuilding the rack list and
        /// rewriting each stored value through its setter.
        /// </summary>
        protected override void OnViewLoaded(object view)
        {
            HLogger.Debug("SpeakerSettingsViewModel: OnViewLoaded - Entry");
            base.OnViewLoaded(view);
            Initialize();
            HLogger.Debug("SpeakerSettingsViewModel: OnViewLoaded - Exit");
        }

        void Initialize()
        {
            HLogger.Information("SpeakerSettingsViewModel: Initialize - Loading speaker preferences");
            DefaultVTXMMode = _prefsContainer.PMPrefs.DefaultVTXMMode;
            DefaultVTXV20 = _prefsContainer.PMPrefs.DefaultVTXV20Mode;
            DefaultVRX900Mode = _prefsContainer.PMPrefs.DefaultVRX900Mode;
            DefaultAmpModeG28 = _prefsContainer.PMPrefs.DefaultAmpModeG28;
            DefaultAmpModeS25 = _prefsContainer.PMPrefs.DefaultAmpModeS25;
            DefaultAmpModeS28 = _prefsContainer.PMPrefs.DefaultAmpModeS28;
            InitDefaultRack();
            HLogger.Debug($"SpeakerSettingsViewModel: Initialize - Loaded: DefaultRack={DefaultRack}, DefaultAmpModeG28={DefaultAmpModeG28}");
        }

        /// <summary>
        /// The list is rebuilt from scratch on each call: the two fixed VRack names, then each
        /// template from RackTemplateManager that is not a VRackTemplate, as its ToString text, and
        /// last the "&lt;Let PM decide&gt;" entry.
        /// </summary>
        private void InitDefaultRack()
        {
            DefaultRackChoices = new ObservableCollection<string>();
            DefaultRackChoices.Add("VRack4x3500");
            DefaultRackChoices.Add("VRack12000");
            RackTemplateManager.Instance.Templates.ForEach(templ =>
            {
                if (!(templ is Storage.RackBuilder.VRackTemplate))
                    DefaultRackChoices.Add(templ.ToString());
            });
            DefaultRackChoices.Add("<Let PM decide>");

            // The stored name must match a choice exactly, by case-sensitive string comparison;
            // otherwise "<Let PM decide>" is chosen and, through the setter, overwrites the stored
            // preference, so a stored rack whose template is no longer listed is replaced.
            string prefRack = _prefsContainer.PMPrefs.DefaultRack;
            if (DefaultRackChoices.Contains(prefRack))
                DefaultRack = prefRack;
            else
                DefaultRack = "<Let PM decide>";

            // DefaultRackChoices has a private auto setter that raises no notification, so the new
            // collection is announced here for the view to rebind.
            NotifyOfPropertyChange(() => DefaultRackChoices);
        }
        #endregion

        #region Fields

        /// <summary>
        /// Starts on the fallback entry so DefaultRack has a value before the view loads.
        /// </summary>
        string _defaultRack = "<Let PM decide>";
        SubwooferModes _defaultAmpModeG28;
        SubwooferModes _defaultAmpModeS28;
        SubwooferModes _defaultAmpModeS25;
        SmallboxModes _defaultVRX900Mode;
        SmallboxModes _defaultVTXMMode;
        VTX_V20Modes _defaultVTXV20Mode;
        #endregion
    }
}

/*
 * Runs a three-step wizard window that defines a generic loudspeaker. The user first picks a
 * speaker type and amplifier models, then a preset for each amplifier, then bandpasses. On finish
 * the window closes with DialogResult true. Mode selects the step, and OnModeChanged sets the
 * instruction text, button label and width for that step. GoForward and GoBack move between steps;
 * inside the preset step they first move AmplifierIndex through AmplifierTypes one amplifier at a
 * time. Changing the speaker type rebuilds SpeakerBands, the amplifier check boxes keep
 * AmplifierTypes and every band's amplifier list in step, and name validation through
 * IDataErrorInfo also decides whether Finish is allowed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.Controls;

namespace PMComponents
{
    /// <summary>
    /// Interaction logic for SpeakerBuilder.xaml
    /// </summary>
    public partial class SpeakerBuilder : NavigationWindow, ISpeakerBuilder, IDataErrorInfo
    {
        #region Dependency Properties

        /// <summary>
        /// Holds the current page mode of the SpeakerBuilder
        /// </summary>
        public static readonly DependencyProperty ModeProperty =
            DependencyProperty.Register("Mode", typeof(SpeakerBuilderMode), typeof(SpeakerBuilder),
                new PropertyMetadata(OnModeChanged));

        /// <summary>
        /// Used to contain the speaker name defined by the user
        /// </summary>
        public static readonly DependencyProperty SpeakerNameProperty =
            DependencyProperty.Register("SpeakerName", typeof(string), typeof(SpeakerBuilder));

        /// <summary>
        /// Displays the size of the speaker image added from the device resources
        /// </summary>
        public static readonly DependencyProperty SpeakerSizeProperty =
            DependencyProperty.Register("SpeakerSize", typeof(Size), typeof(SpeakerBuilder));

        #endregion

        /// <summary>
        /// Existing products; validation compares their keys with the typed name, ignoring case, to
        /// reject duplicates.
        /// </summary>
        private readonly ProductInfoCollection _products;
        private IGenericSpeakerManager _genericSpeakerManager;
        /// <summary>
        /// Backing field for AmplifierIndex: the position in AmplifierTypes of the amplifier whose
        /// preset is being chosen.
        /// </summary>
        private int _index;
        /// <summary>
        /// Holds an image key such as "1Way", not a full path; ImagePath formats it into a resource
        /// URI.
        /// </summary>
        private string _speakerImage;
        private IWindowGovernor _windowGovernor;

        public SpeakerBuilder(ProductInfoCollection products, IGenericSpeakerManager genericSpeakerManager, IWindowGovernor windowGovernor)
        {
            GuardClause.Confirm("SpeakerBuilder", products, genericSpeakerManager);

            if (Application.Current != null)
                Owner = Application.Current.MainWindow;

            this._products = products;
            this._genericSpeakerManager = genericSpeakerManager;

            SpeakerBands = new ObservableCollection<IGenericSpeakerBand>();
            AmplifierTypes = new ObservableCollection<string>();
            AmplifierIndex = 0;

            // Needs _genericSpeakerManager, so it must run after that field is assigned.
            SpeakerName = GetUniqueGenericSpeakerName();
            InstructionText = SpeakerBuilderData.SelectSpeakerTypeText;
            NextButtonText = "Next >";
            ImagePath = SpeakerBuilderData.PassiveImage;

            // The default speaker type is selected only after InitializeComponent has created the
            // combo box.
            InitializeComponent();

            // Default base option to One Way speaker
            SpeakerTypeCombo.SelectedItem = GenericSpeakerTypes.OneWay;
            this._windowGovernor = windowGovernor;
        }

        /// <summary>
        /// Adjusts the window whenever Mode changes. Presets and Bandpasses set MaxWidth to the
        /// image's pixel width plus 350, so a 400-pixel image gives 750, and Type sets it back to
        /// 350.
        /// </summary>
        private static void OnModeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var builder = obj as SpeakerBuilder;
            if (builder == null)
                return;

            switch ((SpeakerBuilderMode)e.NewValue)
            {
                case SpeakerBuilderMode.Type:
                    builder.InstructionText = SpeakerBuilderData.SelectSpeakerTypeText;
                    builder.NextButtonText = "Next >";
                    builder.MaxWidth = 350;
                    break;
                case SpeakerBuilderMode.Presets:
                    // Reads AmplifierTypes[AmplifierIndex], so the index must be in range before
                    // Mode reaches Presets; GoForward sets it to 0 when leaving the Type step.
                    builder.InstructionText = string.Format(SpeakerBuilderData.ChoosePresetFileText,
                        builder.AmplifierTypes[builder.AmplifierIndex]);
                    builder.NextButtonText = "Next >";
                    var presetsWidth = builder.SpeakerSize.Width + 350;
                    builder.MaxWidth = presetsWidth;
                    break;
                case SpeakerBuilderMode.Bandpasses:
                    builder.InstructionText = SpeakerBuilderData.SelectBandpassesText;
                    builder.NextButtonText = "Finish";
                    var bandpassWidth = builder.SpeakerSize.Width + 350;
                    builder.MaxWidth = bandpassWidth;
                    break;
            }

            // The IsEditing properties are computed from Mode and raise no change events of their
            // own, so their bindings are refreshed here.
            builder.OnPropertyChanged("IsEditingSpeakerType");
            builder.OnPropertyChanged("IsEditingPresets");
            builder.OnPropertyChanged("IsEditingBandpasses");
        }

        #region Properties

        public SpeakerBuilderMode Mode
        {
            get { return (SpeakerBuilderMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        public string SpeakerName
        {
            get { return (string)GetValue(SpeakerNameProperty); }
            set { SetValue(SpeakerNameProperty, value); }
        }

        public Size SpeakerSize
        {
            get { return (Size)GetValue(SpeakerSizeProperty); }
            set { SetValue(SpeakerSizeProperty, value); }
        }

        public string ImagePath
        {
            get
            {
                // Rebuilds the pack URI from the stored key on every read.
                return string.Format(SpeakerBuilderData.ImagePath, _speakerImage);
            }
            set
            {
                _speakerImage = value;
                OnPropertyChanged("ImagePath");
                // Measures the image again, so SpeakerSize, and with it the width of the later
                // steps, follows the new picture.
                ResizeSpeakerImage();
            }
        }

        public IList<IGenericSpeakerBand> SpeakerBands { get; set; }
        public ObservableCollection<string> AmplifierTypes { get; set; }

        /// <summary>
        /// Setting the index also switches each band's active preset to the amplifier at that
        /// index. The index must therefore be valid whenever bands exist; with no bands, nothing is
        /// indexed.
        /// </summary>
        public int AmplifierIndex
        {
            get { return _index; }
            private set
            {
                _index = value;

                foreach (var band in SpeakerBands)
                {
                    ((GenericSpeakerBand)band).UpdateActivePreset(AmplifierTypes[_index]);
                }
            }
        }

        #endregion

        #region Computed Properties
        public bool IsEditingSpeakerType { get { return Mode == SpeakerBuilderMode.Type; } }
        public bool IsEditingPresets { get { return Mode == SpeakerBuilderMode.Presets; } }
        public bool IsEditingBandpasses { get { return Mode == SpeakerBuilderMode.Bandpasses; } }
        #endregion

        #region Overrides
        protected override bool CanGoBack()
        {
            return (Mode != SpeakerBuilderMode.Type);
        }

        protected override void GoBack()
        {
            // In the preset step, Back first returns to earlier amplifiers and leaves the step
            // only at index 0. Returning from Bandpasses keeps the last index. With two amplifiers
            // the order is Bandpasses, then Presets at index 1, then index 0, then Type.
            if (Mode == SpeakerBuilderMode.Presets && AmplifierIndex - 1 >= 0)
                InstructionText = string.Format(SpeakerBuilderData.ChoosePresetFileText, AmplifierTypes[--AmplifierIndex]);
            else
                Mode--;
        }

        protected override bool CanGoForward()
        {
            switch (Mode)
            {
                case SpeakerBuilderMode.Type:
                    // Requires at least one band and one amplifier; this also keeps the
                    // AmplifierIndex = 0 in GoForward in range.
                    return (SpeakerBands.Count > 0 && AmplifierTypes.Count > 0);
                case SpeakerBuilderMode.Presets:
                    // Next is allowed only when each band reports valid preset data.
                    return SpeakerBands.All(band => band.HasValidPresetData);
                case SpeakerBuilderMode.Bandpasses:
                    // Finish requires that no band is Passive and that the name passes validation,
                    // where a null or empty message means valid.
                    return SpeakerBands.All((band => band.Type != BandpassChannelTypes.Passive)) && string.IsNullOrEmpty(this["SpeakerName"]);
                default:
                    TelnetLog.Assert(false, "Invalid editing mode.");
                    return false;
            }
        }


        protected override void GoForward()
        {
            // Entering the preset step always starts at the first amplifier, and the setter points
            // each band's active preset at it.
            if (Mode == SpeakerBuilderMode.Type)
                AmplifierIndex = 0;

            if (Mode == SpeakerBuilderMode.Bandpasses)
            {
                // The stored name is trimmed before the window closes with a true result. Length
                // and character checks ran on the untrimmed text.
                SpeakerName = SpeakerName.Trim();
                DialogResult = true;
                Close();
            }
            else
            {
                // Next updates the instruction text for each amplifier in turn before it moves on
                // to Bandpasses. With two amplifiers, index 0 becomes 1, and the next press
                // changes Mode.
                if (Mode == SpeakerBuilderMode.Presets && AmplifierIndex + 1 < AmplifierTypes.Count)
                    InstructionText = string.Format(
                        SpeakerBuilderData.ChoosePresetFileText,
                        AmplifierTypes[++AmplifierIndex]);
                else
                    Mode++;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// With no image key the size becomes 0 by 0, so the later steps get a MaxWidth of 350.
        /// </summary>
        private void ResizeSpeakerImage()
        {
            if (string.IsNullOrEmpty(_speakerImage))
            {
                SpeakerSize = new Size(0, 0);
                return;
            }

            // Loads the bitmap from the resource URI only to read its pixel width and height.
            var image = new BitmapImage(new Uri(string.Format(SpeakerBuilderData.ImagePath, _speakerImage), UriKind.Absolute));

            SpeakerSize = new Size(image.PixelWidth, image.PixelHeight);
        }

        /// <summary>
        /// Counts up from 1 until the manager reports a name as free. If "New Speaker 1" and "New
        /// Speaker 2" are in use, it returns "New Speaker 3".
        /// </summary>
        private string GetUniqueGenericSpeakerName()
        {
            string name;
            var count = 1;

            do
            {
                name = string.Format("New Speaker {0}", count++);
            }
            while (_genericSpeakerManager.DeviceNameInUse(name));

            return name;
        }

        private void SpeakerTypeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Bands and both amplifier names are cleared first. AddAmpModels appends, so re-adding
            // without this removal would put duplicate entries in AmplifierTypes.
            SpeakerBands.Clear();
            RemoveAmpModels(UseITech4x3500HD);
            RemoveAmpModels(UseITechHD);

            // Only the first newly selected item is read, and it must be a GenericSpeakerTypes
            // value.
            var speakerType = (GenericSpeakerTypes)e.AddedItems[0];

            switch (speakerType)
            {
                case GenericSpeakerTypes.OneWay:
                    ImagePath = SpeakerBuilderData.PassiveImage;
                    SpeakerBands.Add(new GenericSpeakerBand("Band 1"));
                    break;
                case GenericSpeakerTypes.TwoWay:
                    ImagePath = SpeakerBuilderData.BiAmpImage;
                    SpeakerBands.Add(new GenericSpeakerBand("Band 1"));
                    SpeakerBands.Add(new GenericSpeakerBand("Band 2"));
                    break;
                case GenericSpeakerTypes.ThreeWay:
                    ImagePath = SpeakerBuilderData.TriAmpImage;
                    SpeakerBands.Add(new GenericSpeakerBand("Band 1"));
                    SpeakerBands.Add(new GenericSpeakerBand("Band 2"));
                    SpeakerBands.Add(new GenericSpeakerBand("Band 3"));
                    break;
                case GenericSpeakerTypes.FourWay:
                    ImagePath = SpeakerBuilderData.QuadAmpImage;
                    SpeakerBands.Add(new GenericSpeakerBand("Band 1"));
                    SpeakerBands.Add(new GenericSpeakerBand("Band 2"));
                    SpeakerBands.Add(new GenericSpeakerBand("Band 3"));
                    SpeakerBands.Add(new GenericSpeakerBand("Band 4"));
                    break;
            }

            // Adds back the amplifiers whose boxes are checked, which also adds them to every
            // newly created band.
            UpdateAmpCheckBoxData(UseITech4x3500HD);
            UpdateAmpCheckBoxData(UseITechHD);
        }

        private void AmpCheckBox_Changed(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            UpdateAmpCheckBoxData(checkBox);
        }

        private void UpdateAmpCheckBoxData(CheckBox ampCheckBox)
        {
            // IsChecked is a nullable bool; a null (indeterminate) or false box removes the
            // amplifier.
            if (ampCheckBox.IsChecked != null && ampCheckBox.IsChecked.Value)
            {
                AddAmpModels(ampCheckBox);
            }
            else
            {
                RemoveAmpModels(ampCheckBox);
            }
        }

        private void RemoveAmpModels(CheckBox ampCheckBox)
        {
            var ampName = GetAmplifierName(ampCheckBox.Name);
            AmplifierTypes.Remove(ampName);

            foreach (var band in SpeakerBands)
            {
                ((GenericSpeakerBand)band).RemoveAmplifier(ampName);
            }
        }

        private void AddAmpModels(CheckBox ampCheckBox)
        {
            var ampName = GetAmplifierName(ampCheckBox.Name);
            AmplifierTypes.Add(ampName);

            foreach (var band in SpeakerBands)
            {
                ((GenericSpeakerBand)band).AddAmplifier(ampName);
            }
        }

        /// <summary>
        /// Edits the name with the on-screen keypad; the name changes only when the keypad dialog
        /// returns true.
        /// </summary>
        private void TextBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var keypad = new OnScreenKeypad(SpeakerName, true, null);
            if (keypad.ShowDialog() == true) SpeakerName = keypad.Value;
        }

        /// <summary>
        /// Maps a check box's Name to the amplifier display name used in AmplifierTypes and on the
        /// bands; any other name gives null.
        /// </summary>
        private string GetAmplifierName(string checkBoxName)
        {
            switch (checkBoxName)
            {
                case "UseITech4x3500HD":
                    return "I-Tech 4x3500HD";
                case "UseITechHD":
                    return "I-Tech HD Series";
                default:
                    return null;
            }
        }

        #endregion

        #region Data Validation [IDataErrorInfo]

        /// <summary>
        /// Only per-property errors are reported; the object-level error is always null.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                // Only SpeakerName is checked. Any other column, or a null name, returns null,
                // meaning no error.
                if (columnName == "SpeakerName")
                {
                    if (SpeakerName != null)
                    {
                        // Checks run in order and the first failure wins: empty, whitespace only,
                        // longer than 57 characters, an invalid file-name character (reported by
                        // its position), then a match with an existing product.
                        var invalidCharIndex = SpeakerName.IndexOfAny(Path.GetInvalidFileNameChars());

                        if (String.IsNullOrEmpty(SpeakerName))
                            return "The loudspeaker name cannot be empty.";
                        if (String.IsNullOrEmpty(SpeakerName.Trim()))
                            return "The loudspeaker name cannot just be whitespace.";
                        if (SpeakerName.Length > 57)
                            return "The name cannot be more than 57 characters.";
                        if (invalidCharIndex != -1)
                        {
                            var invalidChar = SpeakerName[invalidCharIndex].ToString();
                            return string.Format("The name cannot contain the '{0}' character.", invalidChar);
                        }

                        // Both sides are trimmed and upper-cased, so " speaker a" matches a
                        // product key "Speaker A".
                        var speakerNameU = SpeakerName.Trim().ToUpper();
                        foreach (var name in this._products.Keys)
                        {
                            if (speakerNameU.Equals(name.ToUpper()))
                                return string.Format
                                    ("A product already exists with the name '{0}.'", SpeakerName);
                        }
                    }
                }
                return null;
            }
        }

        #endregion
    }
}

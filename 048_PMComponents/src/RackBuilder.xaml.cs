/*
 * Runs a three-step dialog, Devices, then Models, then Bandpasses, that edits a list of rack slots
 * and a template name, starting either from three identical default slots or from the products,
 * models and bandpass labels of an existing template. The Mode dependency property drives the
 * steps: its change callback updates the instruction text, the button caption and the default
 * name, while GoForward and GoBack step it by one and CanGoForward gates each step on validation.
 * On the last step the name is checked through the IDataErrorInfo indexer, the rack grid is
 * rendered into RackImage and the dialog closes with a true result. OpenForEditing then builds a
 * RackTemplate from the window and replaces the old entry in RackTemplateManager under its
 * original name. Combo-box handlers rebuild slots when products, models or the device count
 * change; a constructor-only flag keeps the device-count handler from acting while the window is
 * being built.
 */
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VALRIBEX.Storage.Interfaces;
using PMComponents.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PMComponents
{
    /// <summary>
    /// Provides the user interface for creating a new Rack Template, or editing
    /// an existing Rack Template.
    /// </summary>
    public partial class RackBuilder : NavigationWindow, IRackBuilder, IDataErrorInfo
    {
        /// <summary>
        /// The change callback refreshes the texts and the IsEditing notifications; WPF invokes it
        /// only when the new value differs from the old one.
        /// </summary>
        public static readonly DependencyProperty ModeProperty =
            DependencyProperty.Register("Mode", typeof(RackBuilderMode), typeof(RackBuilder),
            new PropertyMetadata(OnModeChanged));

        /// <summary>
        /// The name of the Rack Template.
        /// </summary>
        public static readonly DependencyProperty TemplateNameProperty =
            DependencyProperty.Register("TemplateName", typeof(string), typeof(RackBuilder));

        /// <summary>
        /// Indicates whether all the product rack tiles are the same.
        /// I.e. the same type of amplifier is selected for all.
        /// </summary>
        public static readonly DependencyProperty ProductsAllSameProperty =
            DependencyProperty.Register("ProductsAllSame", typeof(bool), typeof(RackBuilder));

        /// <summary>
        /// Indicates if all the product rack tiles have the same model number.
        /// </summary>
        public static readonly DependencyProperty ModelsAllSameProperty =
            DependencyProperty.Register("ModelsAllSame", typeof(bool), typeof(RackBuilder));

        /// <summary>
        /// Set only by the editing constructor, so the validator can accept a name that matches the
        /// template being edited.
        /// </summary>
        private readonly string _existingName;

        /// <summary>
        /// Holds the first "Custom Rack n" name not yet in RackTemplateManager; OnModeChanged
        /// copies it into TemplateName whenever the name is empty.
        /// </summary>
        internal readonly string DefaultTemplateName;

        private const string EditDevicesText = "Choose number of amplifiers and type for each amplifier";
        private const string EditModelsText = "Select the amplifier model for each amplifier in the rack";
        private const string EditBandpassesText = "Select the bandpass type for each channel on each amplifier in the rack";

        /// <summary>
        /// Because the field is readonly it can change only inside a constructor, so it is true
        /// only while a constructor runs; the device-count handler returns early while it is set.
        /// </summary>
        private readonly bool _inInitialization;

        /// <summary>
        /// Builds a new Rack Template.
        /// </summary>
        public RackBuilder()
        {
            // Application.Current is null when no WPF Application is running, in which case the
            // window has no owner.
            if (Application.Current != null)
            {
                Owner = Application.Current.MainWindow;
            }

            _inInitialization = true;

            // Create a rack with 3 amplifiers.
            RackSlots = new ObservableCollection<IRackBuilderSlot>();
            // Fills the collection before InitializeComponent so the rack items control binds to
            // three ready slots that share one image.
            AddProductsToRack(3, "I-Tech HD Series", "I-T12000");

            Mode = RackBuilderMode.Devices;
            // Computed after Mode is assigned, so it is available to OnModeChanged on each later
            // step change.
            DefaultTemplateName = GetUniqueTemplateName();

            // Sets the Devices-step strings directly; OnModeChanged sets the same strings whenever
            // Mode changes afterwards.
            InstructionText = EditDevicesText;
            NextButtonText = "Next >";
            InitializeComponent();
            //The NumberOfDevicesComboBox must be programatically set rather than the combobox xml setting itself 
            //this will the set RackSlots with 3 Amplifier devices. 
            NumberOfDevicesComboBox.SelectedItem = 3;
            // With both flags true, the first product or model the user picks is applied across
            // the whole rack.
            ProductsAllSame = true;
            ModelsAllSame = true;
            _inInitialization = false;
        }

        /// <summary>
        /// Build a Rack Template from an existing Rack Template.
        /// </summary>
        public RackBuilder(IRackTemplate template, bool useRackBuilderImage = false)
        {
            _inInitialization = true;

            if (Application.Current != null)
            {
                Owner = Application.Current.MainWindow;
            }
            // Assigned before Mode changes, so OnModeChanged sees a non-empty name and keeps it
            // instead of substituting the default.
            TemplateName = template.Name;
            DefaultTemplateName = GetUniqueTemplateName();
            _existingName = template.Name;
            IsEditingTemplate = true;

            RackSlots = new ObservableCollection<IRackBuilderSlot>();

            // Labels are taken in order, one per channel of each slot in turn; for example, two
            // devices with four channels each consume eight labels. Dequeue throws
            // InvalidOperationException if the labels run out, and Enum.Parse throws
            // ArgumentException for a label that is not a BandpassChannelTypes name.
            var bandpasses = new Queue<string>(template.BandpassLabels);
            for (var i = 0; i < template.NumberOfDevices; i++)
            {
                // ProductNames and AmplifierModels are read by slot index, so both need at least
                // NumberOfDevices entries.
                var image = LookupImage(template.ProductNames[i]);
                var slot = new DeviceSlot(template.ProductNames[i],
                                          template.AmplifierModels[i],
                                          image);
                foreach (var channel in slot.Bandpasses)
                {
                    // The number of channels comes from the new DeviceSlot, and that number
                    // decides how many labels this slot consumes.
                    channel.Type = (Foundation.Interfaces.BandpassChannelTypes) Enum.Parse(typeof(Foundation.Interfaces.BandpassChannelTypes), bandpasses.Dequeue());
                }
                RackSlots.Add(slot);
            }

            // An existing template opens directly on the final step, so the button reads "Finish"
            // and name validation is active at once.
            Mode = RackBuilderMode.Bandpasses;

            InitializeComponent();
            // The selection-changed handler returns early here because the flag is still set, so
            // the slots rebuilt above are kept as they are.
            NumberOfDevicesComboBox.SelectedItem = template.NumberOfDevices;
            // Distinct().Count() is 1 only when every slot shares one value; for example, two HD
            // slots and one other product give 2, so the flag is false, and an empty rack gives 0,
            // which is also false.
            ProductsAllSame = RackSlots.Select(s => s.ProductName).Distinct().Count() == 1;
            ModelsAllSame = RackSlots.Select(s => s.AmplifierModel).Distinct().Count() == 1;

            // This 'useRackBuilderValue' is to differentiate new rackbuilder creation versus editing from certain parts of the codebase, e.g. when editing in the SetupWizzard.
            if (useRackBuilderImage)
                SaveRackImage();
            _inInitialization = false;
        }

        /// <summary>
        /// Opens an existing template for editing.
        /// </summary>
        /// <param name="template">The template to open.</param>
        public static void OpenForEditing(IRackTemplate template)
        {
            // The name is read before the dialog runs because the user may rename the template,
            // and Replace must find the entry under its old name.
            var name = template.Name;
            var window = new RackBuilder(template);
            // ShowDialog returns true only when GoForward finishes the Bandpasses step and sets
            // DialogResult; a cancel or close leaves the manager unchanged.
            if (window.ShowDialog() == true)
            {
                var newTemplate = new RackTemplate(window);
                RackTemplateManager.Instance.Replace(name, newTemplate);
            }
        }

        static void OnModeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static and shared by every instance, so the window is recovered from
            // the sender.
            if (!(obj is RackBuilder window))
            {
                return;
            }
            var mode = (RackBuilderMode)e.NewValue;
            if (mode == RackBuilderMode.Bandpasses)
            {
                window.InstructionText = EditBandpassesText;
                window.NextButtonText = "Finish";
            }
            else if (mode == RackBuilderMode.Models)
            {
                window.InstructionText = EditModelsText;
                window.NextButtonText = "Next >";
            }
            else
            {
                window.InstructionText = EditDevicesText;
                window.NextButtonText = "Next >";
            }
            // This fills an empty or null name on every step change, including after the user
            // clears the field.
            if (string.IsNullOrEmpty(window.TemplateName))
            {
                window.TemplateName = window.DefaultTemplateName;
            }
            // The IsEditing properties are computed from Mode, so their change notifications are
            // raised here. TemplateName is raised again so bindings query the validation indexer
            // once more, because that indexer reports errors only in Bandpasses mode.
            window.OnPropertyChanged("IsEditingDevices");
            window.OnPropertyChanged("IsEditingModels");
            window.OnPropertyChanged("IsEditingBandpasses");
            window.OnPropertyChanged("TemplateName");
        }

        /// <summary>
        /// Gets and sets the mode in which the window is editing (devices,
        /// models, or bandpasses).
        /// </summary>
        public RackBuilderMode Mode
        {
            get => (RackBuilderMode) GetValue(ModeProperty);
            set => SetValue(ModeProperty, value);
        }

        /// <summary>
        /// Gets the name of the Rack Template. Will be set to an appropriate default.
        /// </summary>
        public string TemplateName
        {
            get => (string) GetValue(TemplateNameProperty);
            set => SetValue(TemplateNameProperty, value);
        }

        /// <summary>
        /// Indicates if all the product rack tiles are the same.
        /// I.e. the same type of amplifier is selected for all.
        /// </summary>
        public bool ProductsAllSame
        {
            get => (bool) GetValue(ProductsAllSameProperty);
            set => SetValue(ProductsAllSameProperty, value);
        }

        /// <summary>
        /// Indicates if all the product rack tiles have the same model number.
        /// </summary>
        public bool ModelsAllSame
        {
            get => (bool) GetValue(ModelsAllSameProperty);
            set => SetValue(ModelsAllSameProperty, value);
        }

        /// <summary>
        /// Gets the rack slots used to define a Rack Template.
        /// </summary>
        public IList<IRackBuilderSlot> RackSlots
        {
            get; private set;
        }

        /// <summary>
        /// Gets a static image showing all the rack bandpasses, used for displaying in RackSelectWindow.
        /// </summary>
        public ImageSource RackImage
        {
            get; private set;
        }

        /// <summary>
        /// True only for windows built by the editing constructor; the validator uses it to allow a
        /// template to keep its own name.
        /// </summary>
        internal bool IsEditingTemplate { get; private set; }

        public bool IsEditingDevices => Mode == RackBuilderMode.Devices;

        public bool IsEditingModels => Mode == RackBuilderMode.Models;

        public bool IsEditingBandpasses => Mode == RackBuilderMode.Bandpasses;

        /// <summary>
        /// Every slot must have a non-empty model; an empty rack passes because All returns true
        /// for no items.
        /// </summary>
        internal bool AreAllModelsValid
        {
            get
            {
                return RackSlots.All(slot => !string.IsNullOrEmpty(slot.AmplifierModel));
            }
        }

        /// <summary>
        /// Devices can always advance, Models needs a model in every slot, and Bandpasses needs the
        /// name indexer to report no error.
        /// </summary>
        protected override bool CanGoForward()
        {
            switch (Mode)
            {
                case RackBuilderMode.Devices:
                    return true;

                case RackBuilderMode.Models:
                    return AreAllModelsValid;

                case RackBuilderMode.Bandpasses:
                    return string.IsNullOrEmpty(this["TemplateName"]);

                default:
                    Foundation.TelnetLog.Assert(false, "Invalid editing mode.");
                    return false;
            }
        }

        protected override void GoForward()
        {
            if (Mode == RackBuilderMode.Bandpasses)
            {
                // The stored name is trimmed, matching the trimmed form the validator checked
                // against existing templates.
                TemplateName = TemplateName.Trim();
                // The image is rendered before closing so it shows the final bandpass choices.
                SaveRackImage();
                DialogResult = true;
                Close();
            }
            else
            {
                // Stepping relies on the numeric order of RackBuilderMode, Devices then Models
                // then Bandpasses; CanGoForward and this branch keep it from passing Bandpasses.
                Mode++;
            }
        }

        protected override bool CanGoBack()
        {
            return Mode != RackBuilderMode.Devices;
        }

        protected override void GoBack()
        {
            // CanGoBack returns false on Devices, so Mode is never decremented below the first
            // step.
            Mode--;
        }

        private void Product_DropDownClosed(object sender, EventArgs e)
        {
            var combo = sender as ComboBox;
            if (combo != null)
            {
                var productName = combo.SelectedItem as string;
                // A slot is always created with the product's default model and image, so choosing
                // a product resets that slot's model and its bandpass channels.
                var amplifierModel = DefaultAmplifierModel.Find(productName);
                var image = LookupImage(productName);
                // When all products are the same, every slot is replaced with a new slot for the
                // chosen product; otherwise only the slot that owns this combo box is replaced.
                if (ProductsAllSame)
                {
                    for (int i = 0, len = RackSlots.Count; i < len; i++)
                    {
                        // Assigning by index replaces the item in the underlying
                        // ObservableCollection, so the rack items control rebuilds that tile.
                        RackSlots[i] = new DeviceSlot(productName, amplifierModel, image);
                    }
                }
                else
                {
                    var index = FindSlotIndex(combo);
                    if (index != -1)
                    {
                        RackSlots[index] = new DeviceSlot(productName, amplifierModel, image);
                    }
                }
            }
        }

        private void Model_DropDownClosed(object sender, EventArgs e)
        {
            // When models differ per slot this handler does nothing, and the slot keeps only what
            // its own combo box set.
            if (ModelsAllSame)
            {
                // Get the selected model and make all other models the same.
                var combo = sender as ComboBox;
                if (combo != null)
                {
                    var model = combo.SelectedItem as string;

                    // Find the slot that isn't changing. You can't just change
                    // the model since we need to recreate the slot to update
                    // the slot's channel gain settings.
                    var index = FindSlotIndex(combo);
                    for (int i = 0; i < RackSlots.Count; i++)
                    {
                        // Only slots with the same product as the changed slot take the new model;
                        // for example, with slots HD, HD and X, changing slot 0 updates slot 1 and
                        // leaves slot 2 unchanged. The changed slot itself is not recreated here.
                        if (index != i &&
                            RackSlots[i].ProductName == RackSlots[index].ProductName &&
                            RackSlots[i].AmplifierModel != model)
                        {
                            RackSlots[i] = new DeviceSlot(RackSlots[i].ProductName,
                                                          model,
                                                          RackSlots[i].DeviceImage);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The combo box sits inside the item template, so its TemplatedParent is the
        /// ContentPresenter whose Content is the slot. The slot is then found by reference in the
        /// items control, and -1 is returned if there is no presenter or the slot is not among the
        /// items.
        /// </summary>
        private int FindSlotIndex(ComboBox combo)
        {
            var presenter = combo.TemplatedParent as ContentPresenter;
            if (presenter == null)
            {
                return -1;
            }
            var slot = presenter.Content as DeviceSlot;
            int itemCount = rackItemsCtrl.Items.Count;
            int i = 0;
            for (; i < rackItemsCtrl.Items.Count; i++)
            {
                if (rackItemsCtrl.Items[i] == slot)
                {
                    break;
                }
            }
            return i < itemCount ? i : -1;
        }

        private void TextBox_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var keypad = new OnScreenKeypad(TemplateName, true);
            // A null dialog result is treated as cancelled, so only an accepted keypad value
            // replaces the name.
            var accepted = keypad.ShowDialog() ?? false;
            if (accepted)
            {
                TemplateName = keypad.Value;
            }
        }

        private void NumberOfDevicesComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_inInitialization)
            {
                return;
            }

            // The combo box items are ints, and the first added item is the newly chosen device
            // count.
            var newCount = (int) e.AddedItems[0];
            var oldCount = RackSlots.Count;

            if (newCount > oldCount)
            {
                // Adding devices.
                for (int i = oldCount; i < newCount; i++)
                {
                    // Each new slot copies the current last slot; for example, going from 3 to 5
                    // appends two copies of the slot at index 2.
                    RackSlots.Add(new DeviceSlot(RackSlots[oldCount - 1]));
                }
            }
            else
            {
                // Removing devices.
                for (int i = oldCount - 1; i >= newCount; i--)
                {
                    // Slots are removed from the end; for example, going from 5 to 2 removes
                    // indexes 4, 3 and 2. An unchanged count removes nothing.
                    RackSlots.RemoveAt(i);
                }
            }
        }

        private BitmapImage LookupImage(string productName)
        {
            // The product name becomes the file name; for example, "I-Tech HD Series" gives
            // "../Resources/Venue/Tour Manager/I-Tech HD Series.png".
            return new BitmapImage(new Uri(string.Format("../Resources/Venue/Tour Manager/{0}.png", productName), UriKind.Relative));
        }

        /// <summary>
        /// Any existing slots are cleared first, and every new slot shares the one image object.
        /// </summary>
        private void AddProductsToRack(int numberOfDevices, string productName, string amplifierModel)
        {
            RackSlots.Clear();
            var image = LookupImage(productName);
            for (int i = 0; i < numberOfDevices; i++)
            {
                var slot = new DeviceSlot(productName, amplifierModel, image);
                RackSlots.Add(slot);
            }
        }

        /// <summary>
        /// The grid may not have been laid out yet, as when this is called from the editing
        /// constructor before the window is shown. It is therefore measured at its unconstrained
        /// size and arranged at that size before RenderToBitmap snapshots it.
        /// </summary>
        private void SaveRackImage()
        {
            RackGrid.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            RackGrid.Arrange(new Rect(RackGrid.DesiredSize));
            RackGrid.UpdateLayout();
            RackImage = Utils.RenderToBitmap(RackGrid);
        }

        /// <summary>
        /// Counting starts at 1 and stops at the first name the manager does not contain; for
        /// example, if "Custom Rack 1" and "Custom Rack 2" exist, the result is "Custom Rack 3".
        /// </summary>
        private string GetUniqueTemplateName()
        {
            string name;
            var n = 1;
            do
            {
                name = string.Format("Custom Rack {0}", n++);
            } while (RackTemplateManager.Instance.Contains(name));
            return name;
        }

        public string Error
        {
            get
            {
                // A null value means there is no object-level error; validation is done only per
                // property through the indexer.
                return null;
            }
        }

        /// <summary>
        /// Provides validation for the name text box. The name must not be empty
        /// and must be unique. The name must not contain these invalid characters:
        /// \/:*?"
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // Names are validated only on the Bandpasses step, and a null name reports no
                // error.
                if (columnName == "TemplateName" && TemplateName != null && Mode == RackBuilderMode.Bandpasses)
                {
                    // The invalid-character check runs on the untrimmed name using the set
                    // returned by Path.GetInvalidFileNameChars, and the first offending character
                    // is reported.
                    var invalidIndex = TemplateName.IndexOfAny(Path.GetInvalidFileNameChars());
                    var trimmedName = TemplateName.Trim();
                    var uppedName = trimmedName.ToUpper();
                    var uppedVRack = "VRack4x3500".ToUpper();
                    // The checks run in this order: empty, whitespace only, invalid character, a
                    // reserved VRack name and then a duplicate. The first failing check supplies
                    // the message.
                    if (string.IsNullOrEmpty(TemplateName))
                    {
                        return "The name cannot be empty.";
                    }
                    if (string.IsNullOrEmpty(trimmedName))
                    {
                        return "The Custom Rack name cannot just be a whitespace.";
                    }
                    else if (invalidIndex != -1)
                    {
                        var invalidChar = TemplateName[invalidIndex].ToString();
                        return string.Format("The name cannot contain the '{0}' character.", invalidChar);
                    }
                    else if (uppedName == "VRack12000".ToUpper()
                        || uppedName == uppedVRack)
                    {
                        // ToUpper on both sides makes this comparison case-insensitive; for
                        // example, "vrack12000" is rejected.
                        return "The name cannot be the same as a VRACK";
                    }
                    else if (RackTemplateManager.Instance.Contains(trimmedName))
                    {
                        // An edited template may keep its own original name, compared
                        // case-sensitively after trimming, even though the manager already
                        // contains it.
                        if (IsEditingTemplate && trimmedName.Equals(_existingName))
                        {
                            return null;
                        }
                        return string.Format("A Custom Rack already exists with the name '{0}.'", TemplateName);
                    }
                }
                return null;
            }
        }
    }
}

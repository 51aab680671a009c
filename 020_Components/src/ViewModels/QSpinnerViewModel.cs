/*
 * View model for a numeric spinner bound to device state variables, where the inherited Position
 * is the stored quantity and Value and Display convert it to and from unit values and formatted
 * text through the primary state variable. Device changes arrive through StateVariableChanged,
 * which raises _updateFromStorage while it moves Position so that GainUpated is not raised for
 * them. Changes made through Value, Display or the on-screen keypad pass through the Position
 * setter with that flag clear and can raise GainUpated. Disabling dims the control by swapping
 * Opacity, and the appearance properties raise change notifications for binding.
 */
using Caliburn.Micro;
using Foundation;
using PMComponents;
using Foundation.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Utilities;
using Utilities.UI;
using EQGraphControl;

namespace Components.ViewModels
{
    public class QSpinnerViewModel : QSubrangedViewModel, IQSurfaceControlViewModel
    {
        private bool _isVisible;

        private double _fontSize;
        private double _opacity = 1;
        private double _defaultOpacity = 1;
        private double _surfaceScale = 1;

        /// <summary>
        /// The default format shows at most two decimals, so 3.14159 displays as "3.14" and 2.0 as
        /// "2".
        /// </summary>
        private string _valueFormat = "0.##";
        private int _precision = 2;
        private bool _isEnabled = true;
        private FontWeight _fontWeight;
        private FontFamily _fontFamily;
        private bool _isLeftRightOriented;
        private int _interval;
        /// <summary>
        /// Backs UsageTextVisibility; the usage text starts collapsed.
        /// </summary>
        Visibility _visibility = Visibility.Collapsed;
        string _usageText = string.Empty;
        IQViewModel _wrappedQViewModel;
        /// <summary>
        /// Resolved once in the constructor and used on mouse-up to build the keypad dialog.
        /// </summary>
        private readonly IOnScreenKeypadFactory _onScreenKeyPadFactory;

        public QSpinnerViewModel(IQSubrangedModel model) : base(model)
        {
            // Going through the WrappedQViewModel setter also makes this instance its own Wrapper.
            WrappedQViewModel = this;
            FontSize = 10;
            _onScreenKeyPadFactory = ServiceLocator.Instance.GetService<IOnScreenKeypadFactory>();
            _fontFamily = new FontFamily("Segoe UI");
            // Seeded from the Windows keyboard repeat-speed setting, which is a 0–31 setting index
            // rather than a time in milliseconds.
            _interval = SystemParameters.KeyboardSpeed;

        }

        /// <summary>
        /// Raised by the Position setter when a user-driven change moves the value onto zero or
        /// away from zero; the Position setter comments give the exact rule.
        /// </summary>
        public event Action GainUpated;

        /// <summary>
        /// Opens the on-screen keypad as a modal dialog, seeded with the current Display text,
        /// units and the primary state variable, and applies the entered text when the dialog is
        /// confirmed.
        /// </summary>
        public void PreviewMouseUpHandler(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // No keypad opens when no state variables are bound or while the control is disabled.
            if (StateVariableItems == null || StateVariableItems.Count <= 0 || !IsEnabled) return;
            var onScreenKeywindow = _onScreenKeyPadFactory.CreateOnScreenKeypad(Primary.SV, Display, ValueUnit, DisplayUnits, false);
            var keyPad = onScreenKeywindow as IOnScreenKeyPad;
            // The created window must also implement IOnScreenKeyPad; if either reference is null,
            // nothing is shown.
            if (onScreenKeywindow == null || keyPad == null)
                return;
            bool? dialogResult = onScreenKeywindow.ShowDialog();
            // Only an explicit true result applies the value; a false or null result leaves it
            // untouched.
            if (dialogResult.HasValue && dialogResult.Value)
            {
                try
                {

                    // Assigning Display parses the keypad text back into a Position using the
                    // current unit before OnKeypadValueApplied runs.
                    Display = keyPad.Value;
                    OnKeypadValueApplied();
                }
                catch (Exception){}
            }
        }



        /// <summary>
        /// Recomputes Position from the bound state variables after a value change, then reassesses
        /// mixed state.
        /// </summary>
        protected override void StateVariableChanged(object sender, IDeviceStateVariable sv, eSvChangeType type)
        {
            if (type == eSvChangeType.Value)
            {
                if (StateVariableItems != null && StateVariableItems.Count > 0 && Primary.SV != null)
                {
                    // While this flag is true, the Position setter skips its GainUpated check, so
                    // updates coming from devices never raise that event.
                    _updateFromStorage = true;
                    double value;
                    
                    // A change raised by this view model takes the first item's unit value
                    // directly; otherwise CalculateValue combines the values of all items,
                    // counting an item without a state variable as 0.
                    if (sender == this)
                    {
                        value = StateVariableItems.Select(svi => svi.SV != null ? svi.SV.UnitValue : 0).FirstOrDefault();
                    }
                    else
                    {
                        value = CalculateValue(StateVariableItems.Select(svi => svi.SV != null ? svi.SV.UnitValue : 0));
                    }

                    Position = Primary.SV.UnitValToPos(value);

                    _updateFromStorage = false;
                }
            }

            // Mixed state is reassessed for every change type, not only for value changes.
            AssessMixedState();
        }
        protected override void ValueUnitChanged()
        {
            // The display text depends on the unit, so Display is announced before the base
            // handling runs.
            OnPropertyChanged("Display");
            base.ValueUnitChanged();
        }

        [Browsable(false)]
        [DependsUpon("Position")]
        public virtual double Value
        {
            get
            {
                double val = 0;
                if (Primary != null)
                {
                    // Position is converted to a unit value, turned into a string and parsed back;
                    // if parsing fails, val stays 0.
                    Double.TryParse(Primary.SV.UnitPosToVal(Position).ToString(), out val);
                    return val;
                }
                return val;
            }
            set
            {
                // Writes are ignored while disabled, so a binding cannot move a disabled spinner.
                if (!_isEnabled) return;
                Position = Primary.SV.UnitValToPos(value);
                OnPropertyChanged("Value");
            }
        }

        [Browsable(false)]
        public bool IsQBW { get; set; }

        public override double Position
        {
            get
            {
                return base.Position;
            }
            set
            {
                base.Position = value;

                // GainUpated fires only when the value changes and either the new or the last
                // recorded value is 0, and _lastValue is updated only when it fires. Starting from
                // a recorded 0, a move to 3 fires and records 3, a move to 5 does not fire and 3
                // stays recorded, and a move back to 0 fires again.
                if (!_updateFromStorage)
                {
                    double currentValue = Value;
                    if (currentValue != _lastValue)
                    {
                        if (currentValue == 0 || _lastValue == 0)
                        {
                            var handler = GainUpated;
                            if (handler != null)
                                handler();
                            _lastValue = currentValue;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Holds the value at which GainUpated last fired. Because it starts as NaN, the first
        /// firing requires the new value to be exactly 0.
        /// </summary>
        private double _lastValue = double.NaN;
        [Browsable(false)]
        [DependsUpon("Position")]
        public virtual string Display
        {
            get
            {
                if (Primary != null && Primary.SV != null)
                {
                    return Primary.SV.UnitPosToString(Position, GetUnitType(Primary.SV), Format, DisplayUnits);
                }
                // Text shown when there is no primary state variable.
                return "0.0";
            }
            set
            {
                // Text is parsed as bandwidth only when IsQBW and
                // QBandwidthConversion.ConvertQtoBandwidth are both true; otherwise it is parsed
                // in the state variable's own unit type.
                eSvUnits unit = IsQBW && QBandwidthConversion.ConvertQtoBandwidth ? eSvUnits.Bandwidth : GetUnitType(Primary.SV);
                Position = Primary.SV.UnitStringToPosition(value, unit);
                OnPropertyChanged("Display");
            }
        }

        [Browsable(false)]
        [DependsUpon("Display")]
        [DefaultValue(false)]
        public virtual bool DisplayUnits
        {
            // Passed both to UnitPosToString and to the keypad factory.
            get;
            set;
        }

        [Category("Text Control")]
        [DisplayName("Value Format")]
        [Description("The format used when displaying the value. This is an advanced feature and must follow English conventions.")]
        [DefaultValue("0.##")]
        public string Format
        {
            get { return _valueFormat; }
            set
            {
                _valueFormat = value;
                OnPropertyChanged("Format");
            }
        }

        #region Implementation of IDisplayOptions

        [Browsable(false)]
        public override bool IsMixedState
        {
            // The stored flag is reported as true only when ShouldShowMixedState also holds.
            get { return _isMixedState && ShouldShowMixedState; }
            protected set
            {
                // Notification is raised only on an actual change.
                if (_isMixedState != value)
                {
                    _isMixedState = value;
                    OnPropertyChanged("IsMixedState");
                }
            }
        }

        [Category("Text Control")]
        [DisplayName("Font Size")]
        [Description("The font size of the text in this control.")]
        public double FontSize
        {
            get { return _fontSize; }
            set
            {
                _fontSize = value;
                OnPropertyChanged("FontSize");
            }
        }

        [Browsable(false)]
        public FontWeight FontWeight
        {
            get { return _fontWeight; }
            set
            {
                _fontWeight = value;
                OnPropertyChanged("FontWeight");
            }
        }

        [Browsable(false)]
        public FontFamily FontFamily
        {
            get { return _fontFamily; }
            set
            {
                _fontFamily = value;
                OnPropertyChanged("FontFamily");
            }
        }

        [Browsable(false)]
        public int Precision
        {
            get { return _precision; }
            set
            {
                _precision = value;
                OnPropertyChanged("Precision");
            }
        }

        /// <summary>
        /// Unlike the neighbouring options it carries no Browsable(false) attribute, so property
        /// browsers list it.
        /// </summary>
        public int Interval
        {
            get { return _interval; }
            set
            {
                _interval = value;
                OnPropertyChanged("Interval");
            }
        }

        [Browsable(false)]
        public bool IsLeftRightOriented
        {
            get { return _isLeftRightOriented; }
            set
            {
                _isLeftRightOriented = value;
                OnPropertyChanged("IsLeftRightOriented");
            }
        }

        #endregion

        #region Implementation of IOpaqueViewModel

        [Category("Appearance")]
        [DisplayName("Opacity")]
        [Description("The opacity of the control.")]
        public double Opacity
        {
            get { return _opacity; }
            set
            {
                _opacity = value;
                OnPropertyChanged("Opacity");
            }
        }

        #endregion

        #region Implementation of IQControlViewModel

        public override bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                // Returning early on an unchanged value keeps a repeated disable from saving the
                // dimmed 0.5 as the opacity to restore.
                if (_isEnabled == value) return;
                _isEnabled = value;
                // For example, at opacity 0.8, disabling saves 0.8 and dims the control to 0.5,
                // and re-enabling restores 0.8.
                if (_isEnabled == true)
                {
                    Opacity = _defaultOpacity;

                }
                else
                {
                    _defaultOpacity = Opacity;
                    Opacity = 0.5;
                }
                OnPropertyChanged("IsEnabled");
            }
        }

        #endregion

        [Category("Appearance")]
        [DisplayName("UsageTextVisibility")]
        [Description("The visibility of the text control.")]
        public System.Windows.Visibility UsageTextVisibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                OnPropertyChanged("UsageTextVisibility");
            }
        }

        [Category("Appearance")]
        [DisplayName("UsageText")]
        [Description("The content of the text control.")]
 
        public string UsageText
        {
            get { return _usageText; }
            set
            {
                _usageText = value;
                OnPropertyChanged("UsageText");
            }
        }
        /// <summary>
        /// Setting a non-null model links it back by making this instance its Wrapper; setting null
        /// only clears the reference.
        /// </summary>
        public IQViewModel WrappedQViewModel
        {
            get { return _wrappedQViewModel; }
            set
            {
                _wrappedQViewModel = value;
                if (value != null)
                {
                    _wrappedQViewModel.Wrapper = this;
                }
            }
        }

        #region Implémentation de IVenueObject

        public void SetSelectability(bool isSelectable)
        {
            throw new NotImplementedException();
        }

        public double Height
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double Width
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public double MinimumHeight
        {
            get { throw new NotImplementedException(); }
        }

        public double MinimumWidth
        {
            get { throw new NotImplementedException(); }
        }

        public double SelectionStrokeThickness
        {
            get { throw new NotImplementedException(); }
        }

        public bool CanResize
        {
            get { throw new NotImplementedException(); }
        }

        public void ResizeStarted()
        {
            throw new NotImplementedException();
        }

        public void ResizeComplete(Size initialSize, Point initialLocation)
        {
            throw new NotImplementedException();
        }

        public Point DoLocationChange(Point newLocation)
        {
            throw new NotImplementedException();
        }

        public bool CanMove
        {
            get { throw new NotImplementedException(); }
        }

        public bool CanDelete
        {
            get { throw new NotImplementedException(); }
        }

        public bool CanCutAndCopy
        {
            get { throw new NotImplementedException(); }
        }

        public double SurfaceScale
        {
            get
            {
                  // While the usage text is visible the getter returns Opacity instead of the
                  // stored scale; the setter always writes to _surfaceScale.
                  if (UsageTextVisibility.Equals(Visibility.Visible))
                        return Opacity;
                    return _surfaceScale;
            }
            set
            {
               
                _surfaceScale = value;
            }
        }

        public bool IsSelectable
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsSelected { get; set; }

        public Rect RectangleBounds
        {
            get { throw new NotImplementedException(); }
        }

        public int ExclusiveSelectionPriority
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                // Notification is raised only on an actual change.
                if (value != _isVisible)
                {
                    _isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        public int ZIndex { get; set; }

        #endregion

        #region Implémentation de INotifyPropertyChangedEx

        public bool IsNotifying
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public void NotifyOfPropertyChange(string propertyName)
        {
            throw new NotImplementedException();
        }

        public void Refresh()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Proxies de IDataModelViewModel

        public IList<ISelectable> Children
        {
            get { throw new NotImplementedException(); }
        }

        public new IResizableModel Model
        {
            get { throw new NotImplementedException(); }
        }

        public IVenueDisplayOptions DisplayOptions
        {
            get { throw new NotImplementedException(); }
        }

        public DeviceContainerType ContainerType
        {
            get { throw new NotImplementedException(); }
        }

        public string Name
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        #endregion

        #region Implémentation de IEquatable et IHiddenProperties

        public bool Equals(IVenueObject other)
        {
            throw new NotImplementedException();
        }

        public ArrayList HiddenProperties
        {
            get { throw new NotImplementedException(); }
        }

        public ArrayList FactoryHiddenProperties
        {
            get { throw new NotImplementedException(); }
        }

        public ArrayList DynamicHiddenProperties
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsHiddenProperty(string propertyName)
        {
            throw new NotImplementedException();
        }

        public void Handle(IModeChangedMessage message)
        {
            throw new NotImplementedException();
        }

        public Rect ExtendedRectangleBounds
        {
            get { throw new NotImplementedException(); }
        }

        #endregion

        #region Implementation of ICanBeReset

        public void ResetContextMenu()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

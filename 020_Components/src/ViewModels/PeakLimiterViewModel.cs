namespace Components.ViewModels
{
    using Foundation;
    using Foundation.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TELTANEX.VALRIBEX.Controls;
    using TELTANEX.VALRIBEX.Storage;

    /// <summary>
    /// Handles Peak Limiter control in the State Variable Manager. Normalized to 0 dB at the preset maximum.
    /// </summary>
    public class PeakLimiterViewModel : QSpinnerViewModel
    {
        /// <summary>
        /// Map of StateVariable -> Max Threshold Value (from preset)
        /// </summary>
        private Dictionary<IDeviceStateVariable, double> _svLimiterMaxMap;
        private double _voltageMultiplier;

        /// <summary>
        /// Initializes a new instance of the <see cref="PeakLimiterViewModel"/> class for the given state variable.
        /// </summary>
        /// <param name="model">The state variable.</param>
        public PeakLimiterViewModel(IQSubrangedModel model) : base(model)
        {
            _svLimiterMaxMap = new Dictionary<IDeviceStateVariable, double>();
        }

        /// <summary>
        /// Stores the preset maximum limiter value for each StateVariableItem
        /// </summary>
        public void StoreLimiterMax(List<IBandpass> bandpasses, List<IStateVariableItem> stateVariables)
        {
            // Store the reference value for each speaker
            var limiterValues = bandpasses
                .Where(bp => bp.IsAssociated)
                .Select(bp => new KeyValuePair<IChannelData, double>(bp.AssociatedBandpass as IChannelData, FindMaxLimiterValue(bp)))
                .Distinct();

            // A cast in the foreach header, so every item must be a StateVariableItem or an
            // InvalidCastException is thrown.
            foreach (StateVariableItem svi in stateVariables)
            {
                if (svi.SV == null || svi.Tag == null)
                {
                    TelnetLog.Fail("StateVariable or Tag is unpopulated. Cannot attach to Limiter control.");
                    continue;
                }

                // Every item starts with the first bandpass maximum. ElementAt throws if no
                // associated bandpass exists, so at least one is required.
                var maxLimiterValue = limiterValues.ElementAt(0).Value;

                if (limiterValues.Count() > 1)
                {
                    // With more than one distinct maximum, the item's Tag channel data picks the
                    // matching one.
                    maxLimiterValue = MapLimiterToChannelData(limiterValues, svi);
                }

                // Add throws if the same state variable is stored twice, so this method should run
                // only once per set of items.
                _svLimiterMaxMap.Add(svi.SV, maxLimiterValue);
            }
        }

        /// <summary>
        /// Gets or sets the display for this StateVariable
        /// </summary>
        public override string Display
        {
            // Convert to dB
            get
            {
                if (Primary != null && Primary.SV != null)
                {
                    // The indexer throws if StoreLimiterMax has not stored the primary state
                    // variable.
                    var maxLimiter = _svLimiterMaxMap[Primary.SV];
                    // Shows the level relative to the preset maximum, so a value at the maximum
                    // reads 0.00 dB and half of it reads about -6.02 dB. A value of zero gives
                    // negative infinity.
                    var currentValue = Math.Round(20 * Math.Log10(Value / maxLimiter), 2);
                    return $"{currentValue:0.00} dB";
                }

                return string.Empty;
            }
            set
            {
                double currentValue;
                // The current dB is read back from the rounded display string, so the delta is
                // based on the two-decimal value.
                ParseValue(Display, out currentValue);

                double showValue;
                if (ParseValue(value, out showValue))
                {
                    // The typed dB is turned into a ratio against the current dB, so every
                    // selected channel moves by the same amount. For example, going from -6 to -3
                    // dB gives a multiplier of 10^(3/20), about 1.41.
                    var changeDelta = showValue - currentValue;
                    var newMultiplier = Math.Pow(10, changeDelta / 20);

                    TryModifyValue(newMultiplier);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Unit Value of StateVariableItems
        /// </summary>
        public override double Value
        {
            get
            {
                if (Primary != null && Primary.SV != null)
                {
                    return Primary.SV.UnitValue;
                }

                return 0;
            }
            // Changes go only through TryModifyValue, so that every channel is scaled and clamped.
            set
            {
                // This is intentionally left blank to avoid setting all values when dragging a single value slider
            }
        }

        /// <summary>
        /// Gets or sets the increment that will be used when Increase or Decrease is called.
        /// </summary>
        public override double Increment
        {
            // Return the Round(dB) conversion
            get
            {
                // Turns the stored ratio back into dB, rounded to two decimals.
                return Math.Round(20 * Math.Log10(_voltageMultiplier), 2);
            }
            set
            {
                // The dB step is stored as a voltage ratio, so 6 dB is about a 2.0 multiplier and
                // Increase and Decrease multiply or divide by it.
                _voltageMultiplier = Math.Pow(10, value / 20);
                OnPropertyChanged("Increment");
            }
        }

        /// <summary>
        /// Gets or sets the minimum Limiter value, taken from the state variable
        /// </summary>
        public override double Minimum
        {
            get
            {
                if (Primary != null && Primary.SV != null)
                {
                    return Primary.SV.ValueToUnitValue(Primary.SV.Min);
                }

                return 1;
            }
            set
            {
                // Intentionally left blank as the min is determined by preset
            }
        }

        /// <summary>
        /// Gets or sets the maximum Limiter value that can be displayed
        /// </summary>
        public override double Maximum
        {
            get
            {
                if (Primary != null && Primary.SV != null)
                {
                    return _svLimiterMaxMap[Primary.SV];
                }

                return 100;
            }
            set
            {
                // Intentionally left blank as the max is determined by preset
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the collection of state variables have differing values.
        /// </summary>
        public override bool IsMixedState
        {
            get
            {
                // Always false, because each channel is shown relative to its own maximum.
                return false;
            }

            protected set
            {
                // Intentionally left blank to prevent setting.
            }
        }

        /// <summary>
        /// Increases the Unit Values of this StateVariableItems
        /// </summary>
        /// <param name="sender">The sender.</param>
        protected override void OnIncrease(object sender)
        {
            TryModifyValue(_voltageMultiplier);
        }

        /// <summary>
        /// Decreases the Unit Values of this StateVariable
        /// </summary>
        /// <param name="sender">The sender.</param>
        protected override void OnDecrease(object sender)
        {
            // Dividing by the same ratio makes a decrease step the exact inverse of an increase
            // step, apart from clamping.
            TryModifyValue(1 / _voltageMultiplier);
        }

        /// <summary>
        /// StateVariableItems should never be below the largest Min and above the smallest Max.
        /// Applies a multiplier to each StateVariableItem and checks the bounds
        /// </summary>
        /// <param name="multiplier">amount to change unit value</param>
        private void TryModifyValue(double multiplier)
        {
            foreach (var svItem in StateVariableItems)
            {
                var svi = (StateVariableItem)svItem;
                var stateVariable = svi.SV;
                if (stateVariable != null)
                {
                    if (!_svLimiterMaxMap.ContainsKey(stateVariable))
                    {
                        TelnetLog.Fail("Limiter state variable was not found!");
                        continue;
                    }
                    var limiterMax = _svLimiterMaxMap[stateVariable];
                    // Each channel is scaled by the same ratio and clamped between zero and its
                    // own preset maximum, so channels keep their relative levels until one of them
                    // hits a bound.
                    var newValue = BoundsCheck(stateVariable.UnitValue * multiplier, limiterMax);

                    // Ensures that if there is a small change, it will still be reflected if the StateVarialbe is an Int
                    if (stateVariable.DataType == eSvValueTypes.UINT && multiplier != 1 && (Math.Abs(stateVariable.UnitValue - newValue) < 1))
                    {
                        // For integer values a multiplier can round back to the same whole number,
                        // so the value is stepped by one unit in the direction of the multiplier
                        // and bounds-checked again.
                        newValue = multiplier > 1 ? BoundsCheck(stateVariable.UnitValue + 1, limiterMax) : BoundsCheck(stateVariable.UnitValue - 1, limiterMax);
                    }

                    stateVariable.UnitValue = newValue;
                    // The change is raised as FORCED with this as sender, so StateVariableChanged
                    // in this instance skips the display refresh and other listeners still update.
                    stateVariable.FireChangeNotification(this, eSvChangeType.FORCED);
                }
            }
            OnPropertyChanged("Display");
        }

        /// <summary>
        /// StateVariable Unit Values cannot go above Max or below a given value.
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="max">max</param>
        /// <param name="min">min</param>
        /// <returns></returns>
        private static double BoundsCheck(double value, double max, double min=0)
        {
            return Math.Max(Math.Min(value, max), min);
        }

        /// <summary>
        /// Removes the dB from the dB string and converts it into a double
        /// </summary>
        /// <param name="value">string to parse</param>
        /// <param name="result">percentage</param>
        /// <returns>if the value could be parsed</returns>
        private static bool ParseValue(string value, out double result)
        {
            // Only the unit text is removed. Any other text makes parsing fail, and the setter
            // then does nothing.
            return double.TryParse(value.Replace("dB", string.Empty), out result);
        }

        private double FindMaxLimiterValue(IBandpass bp)
        {
            if (bp.PresetInfo != null)
            {
                return bp.PresetInfo.MaxLimiterValue;
            }

            // Fall back to the preset info of the associated bandpass
            if (bp.AssociatedBandpass.PresetInfo != null)
            {
                return bp.AssociatedBandpass.PresetInfo.MaxLimiterValue;
            }

            TelnetLog.Fail(string.Format("No preset info found for circuit {0}, {1} from {2}.", bp.CircuitId, bp.ToString(), bp.ParentContainer.Name));
            // The same value as the default Maximum getter returns when there is no primary state
            // variable.
            return 100;
        }

        private static double MapLimiterToChannelData(IEnumerable<KeyValuePair<IChannelData, double>> limiterValues, StateVariableItem svi)
        {
            var channelData = svi.Tag as IChannelData;
            var maxLimiterValue = double.NaN;

            foreach (var limiter in limiterValues)
            {
                // Throws if the Tag is not IChannelData, because channelData is then null.
                var matchingDevice = limiter.Key.DeviceKey.Equals(channelData.DeviceKey);
                // A channel also matches when it is one of the linked channels of the limiter's
                // channel.
                var matchingChannel = (limiter.Key.ChannelNumber == channelData.ChannelNumber) || (limiter.Key.HasLinkedChannels && limiter.Key.LinkedChannels.Any(c => channelData.ChannelNumber == c));
                if (matchingDevice && matchingChannel)
                {
                    maxLimiterValue = limiter.Value;
                    return maxLimiterValue;
                }
            }

            TelnetLog.Fail("No matching limiter value was found.");
            // If nothing matches, this falls back to the first maximum, as for a single bandpass.
            return limiterValues.ElementAt(0).Value;
        }

        /// <summary>
        /// Refreshes the display on forced changes from others and reassesses the mixed state
        /// </summary>
        /// <param name="sender">the requester</param>
        /// <param name="sv">StateVariable that has changed</param>
        /// <param name="type">Type of change</param>
        protected override void StateVariableChanged(object sender, IDeviceStateVariable sv, eSvChangeType type)
        {
            if (type == eSvChangeType.FORCED
                && StateVariableItems != null
                && StateVariableItems.Count > 0
                && sender != this)
            {
                OnPropertyChanged("Display");
            }

            AssessMixedState();
        }
    }
}

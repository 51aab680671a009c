/*
 * Holds the meter type and attribute currently chosen for creating meter controls, shared through
 * one lazily created instance, and raises change notifications for both. Choosing the Input type
 * replaces a GainReduction attribute with Peak.
 */
using System;
using Utilities;


namespace PMComponents
{
    public class MeterControlsCreationHelper : NotificationBase, IDisposable
    {
        private static MeterControlsCreationHelper _instance;
        public static MeterControlsCreationHelper Instance
        {
            // Created on first read. After Dispose, the next read builds a new instance with
            // default type and attribute.
            get { return _instance ?? (_instance = new MeterControlsCreationHelper()); }
        }

        private MeterControlsCreationHelper() { }
        
        private MeterTypes _meterType;
        private MeterAttributes _meterAttribute;

        public bool IsRMS => MeterAttribute == MeterAttributes.RMS;
        public bool IsInputMeter => MeterType == MeterTypes.Input;
        public MeterTypes MeterType
        {
            get { return _meterType; }

            set
            {
                if (_meterType != value)
                {
                    _meterType = value;
                    this.OnPropertyChanged(o => o.MeterType);

                    // Input meters are kept off GainReduction, so switching to Input changes it to
                    // Peak. That change raises its own MeterAttribute notification after the
                    // MeterType notification.
                    if (_meterType == MeterTypes.Input)
                    {
                        if (MeterAttribute == MeterAttributes.GainReduction)
                        {
                            MeterAttribute = MeterAttributes.Peak;
                        }
                    }
                }
            }
        }

        public MeterAttributes MeterAttribute
        {
            get { return _meterAttribute; }
            set
            {
                if (_meterAttribute != value)
                {
                    _meterAttribute = value;
                    this.OnPropertyChanged(o => o.MeterAttribute);
                }
            }
        }

        public void Dispose()
        {
            _instance = null;
        }
    }
}

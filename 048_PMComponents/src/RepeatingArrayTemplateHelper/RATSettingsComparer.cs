/*
 * Compares the old and new repeating array options and derives a flag for each setting, whether
 * the user must confirm, the text for that confirmation and how many arrays to add or remove.
 * EvaluateSettings runs in the constructor, so callers can read the properties and
 * GetChangedSettings right after construction. When no tracked setting has changed, every flag
 * stays false and both counts stay zero.
 */
using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.ViewModels;

namespace PMComponents.RepeatingArrayTemplateHelper
{
    class RATSettingsComparer
    {
        public IRepeatingArrayOptions OldRepeatingArrayOptions { get; private set; }
        public IRepeatingArrayOptions NewRepeatingArrayOptions { get; private set; }

        public bool HasSettingsChanged { get; private set; }
        public bool HasCountChanged { get; private set; }
        public bool HasSymmetryChanged { get; private set; }
        public bool HasLinkHardwareConfigurationChanged { get; private set; }
        public bool HasOrientationChanged { get; private set; }

        public bool ShowConfirmationDialog { get; private set; }

        public int IncrementCount { get; private set; }
        public int DecrementCount { get; private set; }

        readonly string DSP_CHANGE_MESSAGE = "The following parameters will be changed to the default values";
        readonly string ARRAY_CHANGE_MESSAGE = "First Container will be duplicated";

        private ChangedSettingsMessage _changedSettingsMessage;

        public RATSettingsComparer(IRepeatingArrayOptions oldRepeatingArrayOptions, IRepeatingArrayOptions newRepeatingArrayOptions, bool isFilled, bool areArraysDifferent, bool containOnlySub)
        {
            _changedSettingsMessage = new ChangedSettingsMessage();
            this.OldRepeatingArrayOptions = oldRepeatingArrayOptions;
            this.NewRepeatingArrayOptions = newRepeatingArrayOptions;
            this.EvaluateSettings(isFilled, areArraysDifferent, containOnlySub);
        }

        public ChangedSettingsMessage GetChangedSettings()
        {
            return _changedSettingsMessage;
        }

        private void EvaluateSettings(bool isFilled, bool areArraysDifferent, bool containOnlySub)
        {
            // Only symmetry, hardware link, count and orientation count as a settings change;
            // other option properties are ignored here.
            this.HasSymmetryChanged = !(this.OldRepeatingArrayOptions.HasInsideOutSymmetry == this.NewRepeatingArrayOptions.HasInsideOutSymmetry);
            this.HasLinkHardwareConfigurationChanged = !(this.OldRepeatingArrayOptions.LinkHardwareConfiguration == this.NewRepeatingArrayOptions.LinkHardwareConfiguration);
            this.HasCountChanged = !(this.OldRepeatingArrayOptions.RepeatingArrayCount == this.NewRepeatingArrayOptions.RepeatingArrayCount);
            this.HasOrientationChanged = !(this.OldRepeatingArrayOptions.DistributedSubwooferOrientation == this.NewRepeatingArrayOptions.DistributedSubwooferOrientation);
            this.HasSettingsChanged = this.HasSymmetryChanged || this.HasCountChanged || this.HasLinkHardwareConfigurationChanged || this.HasOrientationChanged;

            // Calibration is listed among the reset parameters only when the arrays hold more than
            // subwoofers and the new array type is not a point source.
            var hasCalibration = !containOnlySub && !(this.NewRepeatingArrayOptions.ArrayType == DroppedArrayType.PointSource); 

            if (this.HasSettingsChanged)
            {
                // The branches are tried in order, and only the first match adds messages. Turning
                // the hardware link on for arrays that hold different devices warns that the first
                // container is copied and lists the DSP parameters that go back to their defaults.
                if ((this.HasLinkHardwareConfigurationChanged && this.NewRepeatingArrayOptions.LinkHardwareConfiguration) && areArraysDifferent)
                {
                    this._changedSettingsMessage.AddMessage(this.ARRAY_CHANGE_MESSAGE, null);
                    this._changedSettingsMessage.AddMessage(this.DSP_CHANGE_MESSAGE, RATSettingsHelper.GetDSPSettings(hasCalibration));

                    this.ShowConfirmationDialog = true;
                }
                else if (this.NewRepeatingArrayOptions.HasInsideOutSymmetry && isFilled)
                {
                    // This branch fires whenever the new options use inside-out symmetry on filled
                    // arrays, even when symmetry itself is unchanged and another setting caused
                    // the change.
                    this._changedSettingsMessage.AddMessage(this.DSP_CHANGE_MESSAGE, RATSettingsHelper.GetDSPSettings(hasCalibration));

                    this.ShowConfirmationDialog = true;
                }
                else if (this.HasOrientationChanged && isFilled)
                {
                    this._changedSettingsMessage.AddMessage(this.DSP_CHANGE_MESSAGE, RATSettingsHelper.GetDSPSettings(hasCalibration));

                    this.ShowConfirmationDialog = true;
                }
                else
                {
                    // Any other change needs no confirmation, so the message is replaced with an
                    // empty one.
                    this._changedSettingsMessage = new ChangedSettingsMessage();
                    this.ShowConfirmationDialog = false;
                }

                if (this.HasCountChanged)
                {
                    // Only one of the two counts is set: old 4 and new 6 give IncrementCount 2,
                    // old 6 and new 4 give DecrementCount 2, and the other count stays 0.
                    if (this.NewRepeatingArrayOptions.RepeatingArrayCount > this.OldRepeatingArrayOptions.RepeatingArrayCount)
                    {
                        this.IncrementCount = this.NewRepeatingArrayOptions.RepeatingArrayCount - this.OldRepeatingArrayOptions.RepeatingArrayCount;
                    }
                    else
                    {
                        this.DecrementCount = this.OldRepeatingArrayOptions.RepeatingArrayCount - this.NewRepeatingArrayOptions.RepeatingArrayCount;
                    }
                }
            }
        }
    }
}

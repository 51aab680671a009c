/*
 * Internal types for resizing repeating arrays. They cover how a distributed-subwoofer count
 * change treats symmetry and the labelled categories of RAT settings. They also declare a helper
 * that evaluates settings against existing containers, and the details an increment supplies
 * (source, location, devices, insert positions, merge) or a decrement supplies (items to delete,
 * keep or move).
 */
using System.Collections.Generic;
using System.ComponentModel;

using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.Interfaces;
using Storage.Interfaces;

namespace PMComponents.RepeatingArrayTemplateHelper
{
    internal enum DSWCountChangedOption
    {
        IgnoreSymmetry = 0,
        /// <summary>
        /// NoSymmetry aliases IgnoreSymmetry; both are 0, so they compare equal and either names
        /// default(DSWCountChangedOption).
        /// </summary>
        NoSymmetry = IgnoreSymmetry,
        ConsiderSymmetry,
        ConfiguringSymmetry
    }
    
    internal enum RATPropertySetting
    {
        /// <summary>
        /// InputSelection starts at 1, so the members run 1 to 7 and a zero value matches none of
        /// them.
        /// </summary>
        [Description("Input Source Selection")]             InputSelection = 1,
        [Description("Gain Adjustments")]                            Gain,
        [Description("Delay Values")]                               Delay,
        [Description("Calibration Settings")]                Calibrations,
        [Description("EQ Settings")]                                    EQ,
        [Description("Presets Settings")]                          Presets,
        [Description("Polarity Settings")]                          Polarity
    }

    internal interface IRATHelper
    {
        void Evaluate(RATSettingsComparer settingComparer, IRepeatingArrayOptions repeatingArrayOptions,
                      IEnumerable<ICircuitableContainerViewModel> existingCollection, bool areArraysDifferent);
    }

    internal interface IIncrementArrayDetails
    {
        IVenueObject From { get; }
        System.Windows.Point Location { get; }
        List<IPMDeviceBaseViewModel> Devices { get; }
        List<int> InsertAt { get; }
        List<ICircuitableContainerViewModel> Merge(IEnumerable<ICircuitableContainerViewModel> existingVM, IEnumerable<ICircuitableContainerViewModel> newVMs);
    }
    
    internal interface IDecrementArrayDetails
    {
        List<IVenueObject> DeleteItems { get; }
        List<ICircuitableContainerViewModel> RemainingItems { get; }
        List<ICircuitableContainerViewModel> MoveItems { get; }
    }
}

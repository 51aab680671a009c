using Foundation;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;

namespace PMComponents.Interfaces
{
    /// <summary>
    /// Defines all methods and properties required by the ui to support the click and play
    /// functionality of a signal generator
    /// </summary>
    public interface ISignalGeneratorViewModel : IHandleModeChanged<IModeChangedMessage>
    {
        /// <summary>
        /// Property used to query/set whether the singal generator is active
        /// </summary>
        bool IsGeneratorActive { get; set; }
        
        /// <summary>
        /// Property holding the attenuation value to use for signal generation
        /// </summary>
        double Attenuation { get; set; }

        /// <summary>
        /// Method to set the provided bandpass's generator state
        /// </summary>
        /// <param name="bandpass">The <see cref="IBandpass"/> whose state is to be updated</param>
        /// <param name="status">The state to apply to the provided <see cref="IBandpass.SgLocked"/> value</param>
        void SetSignalGenerationForBandpass(IBandpass bandpass, bool status);
    }
}

using System;
using System.Runtime.CompilerServices;
using Foundation.Interfaces;
using PMComponents;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Raised when the highlight of a bandpass changes.
    /// </summary>
    public delegate void BandpassHighlightChangedDelegate(IBandpass bandpass);

    public delegate void BandpassStateChangedDelegate(IBandpass bandpass);

	/// <summary>
	/// Bandpass interface
	/// </summary>
    public interface IBandpass
	{
        /// <summary>
        /// The venue item holding this bandpass.
        /// </summary>
        IVenueItem ParentContainer { get; }

		/// <summary>
		/// handler for BandpassSignalGenerationStatusChanged
		/// </summary>
		event BandpassStateChangedDelegate BandpassSignalGenerationStatusChanged;

		/// <summary>
		/// handler for BandpassMutingChanged
		/// </summary>
		event BandpassStateChangedDelegate BandpassMutingChanged;

		/// <summary>
		/// handler for BandpassPolarityChanged
		/// </summary>
		event BandpassStateChangedDelegate BandpassPolarityChanged;

        /// <summary>
		/// handler for BandpassAssociated
		/// </summary>
		event BandpassStateChangedDelegate BandpassAssociated;

        /// <summary>
		/// handler for BandpassUnassociated
		/// </summary>
		event BandpassStateChangedDelegate BandpassUnassociated;

        /// <summary>
		/// handler for BandpassSelectionChanged
		/// </summary>
		event BandpassStateChangedDelegate BandpassSelectionChanged;


        /// <summary>
        /// handler for BandpassClicked
        /// </summary>
        event BandpassStateChangedDelegate BandpassClicked;
        /// <summary>
        /// Raises BandpassClicked; the member name is spelled with a single "s".
        /// </summary>
        void FireBandpasClicked();

        /// <summary>
        /// handler for BandpassTouchEntered
        /// </summary>
        event BandpassStateChangedDelegate BandpassTouchEntered;
        /// <summary>
        /// Raises BandpassTouchEntered for touch input.
        /// </summary>
        void FireBandpassTouchEntered();

		/// <summary>
		/// Gets/sets the associated Bandpass of this Bandpass
		/// </summary>
		IBandpass AssociatedBandpass { get; set; }

		/// <summary>
		/// Gets/sets the guid for this ABPE
		/// </summary>
		Guid GuidId { get; set; }

        /// <summary>
        /// Returns the id of the circuit holding this band pass
        /// If this band pass has no circuit (not associated), this function returns -1
        /// </summary>
        int CircuitId { get; }

		/// <summary>
		/// Gets indication if this bandpass is associated
		/// </summary>
		bool IsAssociated { get; }

		/// <summary>
		/// Gets the index of this ABPE in its parent's collection
		/// </summary>
		int Index { get; }

        /// <summary>
        /// Gets/sets the selection state
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        /// Select and Unselect raise BandpassSelectionChanged; the NoEvent forms change the state
        /// silently, for example during bulk updates.
        /// </summary>
        void Select();
        void SelectNoEvent();
        void Unselect();
        void UnselectNoEvent();

        /// <summary>
        /// Produces a copy of this bandpass under the given guid.
        /// </summary>
        BandpassCopy Copy(Guid guid);
        bool IsMuted { get; set; }
		/// <summary>
		/// Sets the mute=value of all bandpasses for this speaker
		/// </summary>
		/// <param name="isMute"></param>
        void SetMuteValue(bool isMute);
		/// <summary>
		/// Whether the signal generator drives this bandpass; changes raise
		/// BandpassSignalGenerationStatusChanged.
		/// </summary>
		bool IsSignalGenerationOn { get; set; }
        /// <summary>
        /// The type of this Bandpass
        /// </summary>
        BandpassChannelTypes Type { get; }
        /// <summary>
        /// Whether the channel type counts as a subwoofer band.
        /// </summary>
        bool IsSubwooferType { get; }
        /// <summary>
        /// Change the Bandpass to a new type
        /// This also unassociates it
        /// </summary>
        /// <param name="newType"></param>
        void ChangeBandpassChannel(BandpassChannelTypes newType);

        /// <summary>Unlinks the bandpass and, if it links back, its partner.</summary>
        void ClearBandpassAssociation();
        /// <summary>
        /// Stores information used to recall this objects values 
        /// </summary>
        PresetInfo PresetInfo { get; set; }

        /// <summary>
        /// The view model that carries the selection state in the UI.
        /// </summary>
        ISelectable ControlViewModel { get; set; }

	} // IBandpass
}

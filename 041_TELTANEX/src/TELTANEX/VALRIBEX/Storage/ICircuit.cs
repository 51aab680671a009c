using System;
using System.Collections.Generic;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// Raised with the circuit whose state changed.
    /// </summary>
    public delegate void CircuitStateChangedDelegate(ICircuit circuit);

	/// <summary>
	/// Shared interface for Circuits in both Horn Designer and 
	/// Soundweb Designer.
	/// </summary>
    public interface ICircuit : IDisposable
	{
        /// <summary>
        /// Consumers subscribe here and have to unsubscribe before Dispose, or the circuit keeps
        /// them alive.
        /// </summary>
        event CircuitStateChangedDelegate CircuitChanged;

		/// <summary>
		/// Returns true if this circuit has a Bandpass with a association
		/// </summary>
        bool HasAssociatedBandpass { get; }
		/// <summary>
        /// Returns true if this circuit has a bandpass with NO association
		/// </summary>
        bool HasUnassociatedBandpass { get; }

        /// <summary>
        /// Circuit id; bandpasses that are not associated report -1 as their CircuitId.
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Gets/Sets the selection state
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        /// Count of entries in Bandpasses.
        /// </summary>
        int NumberOfBandpasses { get; }

        List<IBandpass> Bandpasses { get; }

        List<IBandpass> UnassociatedBandpasses { get; }

        void Select();

        void Unselect();

        /// <summary>
        /// Adds an association; the overload below places it at a given index.
        /// </summary>
        IBandpass Associate(IBandpass bandpass);

        IBandpass Associate(int index, IBandpass bandpass);

        /// <summary>
        /// Unsaassociate an association at the index
        /// </summary>
        /// <param name="index"></param>
        void RemoveAssociation(int index);

        /// <summary>
        /// Faster than IndexOf
        /// </summary>
        /// <param name="bandpass"></param>
        bool ContainsBandpass(IBandpass bandpass);
        
        /// <summary>
        /// Returns the position of the bandpass in Bandpasses.
        /// </summary>
        int IndexOf(IBandpass bandpass); 

        /// <summary>
        /// Return true is the bandpass and asocBandpass are associated
        /// this may mean there is one or more bandpasses between them
        /// </summary>
        /// <param name="bandpass"></param>
        /// <param name="assocBandpass"></param>
        /// <returns></returns>
        bool Associate(IBandpass bandpass, IBandpass assocBandpass);

        /// <summary>
        /// Gets whether there is any association with this bandpass
        /// </summary>
        /// <param name="bandpass"></param>
        /// <returns></returns>
        bool HasAssociation(IBandpass bandpass);

        /// <summary>
        /// Checks for an unassociated bandpass of the given channel type.
        /// </summary>
        bool HasUnassociatedType(BandpassChannelTypes type);

        /// <summary>
        /// Gets an unassociated bandpass of the given channel type.
        /// </summary>
        IBandpass GetUnassociatedBandpass(BandpassChannelTypes type);

        IBandpass GetBandpass(int index);

        /// <summary>
        /// Which side of the house the amplifiers of this circuit sit on.
        /// </summary>
        HouseOrientation AmplifierSide { get; set; }
	}
}

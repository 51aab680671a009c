using System;
using System.Collections.Generic;
using Foundation;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>
	/// Public interface for accessing AVB config on a Soundweb device and networking too.
	/// </summary>
	public interface ISoundwebAVB : TELTANEX.VALRIBEX.Storage.Interfaces.IEthernetAVB, INetworkedAudio
	{
		/// <summary>
		/// Gives a slot id that is not yet in use.
		/// </summary>
		ushort GetUniqueSlotID();

		/// <summary>
		/// Hooks up the stream delegates.
		/// </summary>
		void AttachStreamDelegates();

		void AddSignal( IEthernetAVBSignal signal );

		void RemoveSignals( List<IEthernetAVBSignal> signals );

        void FireSignalNameSVChangedEvent();

		/// <summary>
		/// The signal is found by its local slot in the stream and the listener stream id with its
		/// type.
		/// </summary>
		IEthernetAVBSignal GetSignal( UInt16 streamLocalSlotIndex, String listenerStreamIDWithType );

		String GetAVBOutputPOName( String streamIDWithType );

		String GetAssociatedTalkerStream( UInt16 signalSlot );

		/// <summary>
		/// Position of the signal inside its talker stream.
		/// </summary>
		UInt16 GetSignalIndexInTalkerStream( UInt16 signalSlot );
        /// <summary>
        /// Notify the Infomration area the AVB Routing has changed
        /// </summary>
        void FireInputRoutingChangedEvent();

	} // ISoundwebAVB
}

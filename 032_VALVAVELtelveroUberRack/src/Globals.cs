using System;
using VALVAVEL.telvero.Common;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// The device-wide settings a DriveRack reports in its globals message (IQMSG_TRANSMITGLOB):
	/// the sample-rate code (0 is 96 kHz) and the fire-alarm state (2 while a fire is detected, as
	/// in the fire message). The message's layout is not in the tree; the two are read as its
	/// first two bytes, in that order.
	/// </summary>
	public class Globals
	{
		private byte _SampleRate;
		private byte _FireState;

		public Globals()
		{
		}

		public Globals(Globals g)
		{
			_SampleRate = g._SampleRate;
			_FireState = g._FireState;
		}

		public byte SampleRate
		{
			get { return _SampleRate; }
		}

		public byte FireState
		{
			get { return _FireState; }
		}

		/// <summary>Takes the settings from a globals message; a shorter message leaves the rest as they were.</summary>
		public void SetGlobals(BufferedPacket packet)
		{
			if (packet.Size > 0)
				_SampleRate = packet.ReadByte(0);
			if (packet.Size > 1)
				_FireState = packet.ReadByte(1);
		}
	}
}

using System;
using System.Security.Cryptography;
using VALVAVEL.telvero.Common;

namespace VALVAVEL.telvero.UberRack
{
	/// <summary>
	/// MD5 over the configuration files of a preset, fed in pieces between Init and Finish; the
	/// 16-byte digest is the config state the device reports for one level.
	/// </summary>
	public class UberRackMD5
	{
		private MD5 _Hash;

		public virtual void Init()
		{
			_Hash = MD5.Create();
		}

		public virtual void Update(byte[] data, uint length)
		{
			_Hash.TransformBlock(data, 0, (int)length, null, 0);
		}

		/// <summary>Adds length bytes of data starting at index.</summary>
		public void Update(byte[] data, int index, int length)
		{
			byte[] part = new byte[length];
			Array.Copy(data, index, part, 0, length);
			Update(part, (uint)length);
		}

		/// <summary>Adds the whole packet.</summary>
		public void Update(BufferedPacket packet)
		{
			Update(packet.ReadByteArray(0, packet.Size), (uint)packet.Size);
		}

		public virtual byte[] Finish()
		{
			_Hash.TransformFinalBlock(new byte[0], 0, 0);
			return _Hash.Hash;
		}
	}
}

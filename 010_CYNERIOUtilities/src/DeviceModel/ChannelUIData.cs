/*
 * Holds a channel's node address and row font size as plain settable values behind IChannelUIData,
 * with no validation or range checks on either.
 */
using Foundation.Interfaces.VELROVEL;

namespace CYNERIO.Utilities.DeviceModel
{
	public class ChannelUIData : IChannelUIData
	{
		#region Instance Fields

		private ushort _channelNodeAddress;
		private int _channelRowFontSize;

		#endregion

		#region Instance Properties

		public ushort ChannelNodeAddress
		{
			get => _channelNodeAddress;
			set => _channelNodeAddress = value;
		}

		public int ChannelRowFontSize
		{
			get => _channelRowFontSize;
			set => _channelRowFontSize = value;
		}
		#endregion
	}
}

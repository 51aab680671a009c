using System;
using Foundation;

namespace LoadSimApp
{
	/// <summary>
	/// Device state bits a NodeBot sets itself to simulate a condition; they are the bits of
	/// enDeviceState that applications read from the device state attribute.
	/// </summary>
	[Flags]
	public enum CustomDeviceStateControl : uint
	{
		ClippingTRS = (uint)enDeviceState.Clipping,
	}
}

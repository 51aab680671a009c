using System;

namespace NetworkSynchronization
{
	/// <summary>
	/// The latest outcome of a request made for the device at Address.
	/// </summary>
	public interface IRequestResult
	{
		UInt16 Address { get; }

		ThreadedActionResult LastResult { get; }
	}
}

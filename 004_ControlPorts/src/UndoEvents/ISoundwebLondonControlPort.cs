using System;
using System.Collections.Generic;

namespace ControlPorts.UndoEvents.ControlPorts
{
	/// <summary>
	/// A control port of a Soundweb London device; its Mode says how the port is used.
	/// </summary>
	public interface ISoundwebLondonControlPort
	{
		Enum Mode { get; set; }

		ISoundwebLondonControlPortParent Parent { get; }
	}

	/// <summary>
	/// What holds a device's control ports, as input and output lists.
	/// </summary>
	public interface ISoundwebLondonControlPortParent
	{
		IList<ISoundwebLondonControlPort> Inputs { get; }

		IList<ISoundwebLondonControlPort> Outputs { get; }
	}
}

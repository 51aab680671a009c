using System;
using System.Collections.Generic;

namespace NetworkSynchronization
{
	/// <summary>
	/// The venue's node addresses sorted by what each needs to go online.
	/// </summary>
	public interface ICategorizeDevicesBySynchronizationNeeds
	{
		List<ushort> Ok { get; }

		List<ushort> NeedsSyncing { get; }

		List<ushort> NeedsConfig { get; }

		List<ushort> Missing { get; }

		Boolean DeviceCategoriesArePopulated();
	}
}

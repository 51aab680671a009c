using System.Collections.Generic;
using TELTANEX.VALRIBEX.Storage;

namespace PMComponents.Interfaces
{
	/// <summary>
	/// The bandpasses of a speaker collection, in circuit order.
	/// </summary>
	public interface IBandpassCollection : IEnumerable<IBandpass>
	{
	}
}

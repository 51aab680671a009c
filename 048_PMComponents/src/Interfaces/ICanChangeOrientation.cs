/*
 * Exposes an Orientation string and the option strings offered for it.
 */
using System.Collections.Generic;

namespace PMComponents.Interfaces
{
	public interface ICanChangeOrientation
	{
		IEnumerable<string> GetOrientationOptions();
		string Orientation { get; set; }
	}
}

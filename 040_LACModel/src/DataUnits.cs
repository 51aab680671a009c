/*
 * Imperial or metric unit choice, and an interface reporting whether imperial units are used.
 */
using System.Runtime.CompilerServices;

namespace LACModel
{
	public enum DataUnits { Imperial = 1, Metric = 2 };
	
	public interface IUnits 
	{ 
		bool IsImperial { get; }
	}
}

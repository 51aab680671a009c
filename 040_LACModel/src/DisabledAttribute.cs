/*
 * Declares a parameterless attribute that carries no data or behavior of its own.
 */
using System;
using LACUtilities;

namespace LACModel
{
	public class DisabledAttribute : Attribute
	{
		public DisabledAttribute() { }
	}
}

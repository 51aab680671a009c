/*
 * Attribute that stores one integer, set at construction and read through Order.
 */
using System;

namespace EQGraphControl
{
	[AttributeUsage(AttributeTargets.All)]
	public class PropertyOrderAttribute : Attribute
	{
		private int order;
		public PropertyOrderAttribute(int order)
		{
			this.order = order;
		}
		public int Order => order;
	}
}

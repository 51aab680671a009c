/*
 * Upgrades older models to 2.1. In every distributed subwoofer group, each array takes the group's
 * gain and delay, overwriting its own values.
 */
using PMComponents.SystemGroupFormat.CommonEnums;
using PMComponents.SystemGroupFormat.SGFModels;
using System;

namespace PMComponents.SystemGroupFormat.SGFVersionCheck.Versions
{
	internal class SGFVersion_2_1 : ISGFTransformation
	{
		public Version Version => new Version(2, 1);

		public void Apply(SGFModel model)
		{
			foreach (var g in model.Groups)
			{
				if (g.Type == ArrayType.DistributedSubwooferArray)
				{
					foreach (var a in g.Arrays)
					{
						a.Gain = g.Gain;
						a.Delay = g.Delay;
					}
				}
			}
		}
	}
}

/*
 * Builds mock state variables whose Name returns a numbered label.
 */
using Foundation.Interfaces;
using System;

namespace SVOrganizerUtility
{
	static class MoqStateVariableFactory
	{
		public static IDeviceStateVariable MakeMoqSV()
		{
			Moq.Mock<IDeviceStateVariable> mockSV = new Moq.Mock<IDeviceStateVariable>();
			// The counter is incremented before formatting, so names run SV #1, SV #2, and so on.
			mockSV.Setup(s => s.Name).Returns(String.Format("SV #{0}", svIndexer += 1));
			return mockSV.Object;
		}

		static int svIndexer = 0;
	}
}

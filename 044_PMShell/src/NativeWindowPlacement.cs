/*
 * Sequential layout keeps this struct's field order matching the native window-placement record
 * for marshaling.
 */
using System;
using System.Runtime.InteropServices;

namespace PMShell
{
	[Serializable]
	[StructLayout(LayoutKind.Sequential)]
	public struct WINDOWPLACEMENT
	{
		public int length;
		public int flags;
		public int showCmd;
		public POINT minPosition;
		public POINT maxPosition;
		public RECT normalPosition;
	}
}

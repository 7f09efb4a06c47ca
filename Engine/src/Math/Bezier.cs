using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A cubic Bezier curve of a value over the range 0 to 1, given by its four control values.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Bezier
	{
		internal float p0_, p1_, p2_, p3_;
	}
}

using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A triangle given by its three vertices.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Triangle
	{
		internal Vector3 vertex0_, vertex1_, vertex2_;
	}
}

using System;
using System.Runtime.InteropServices;
using Engine.Math;

namespace Engine.Graphics
{
	/// <summary>
	/// Where a ray or segment cast hits: the point, the surface normal there and the distance
	/// along the ray.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Intersection
	{
		internal Vector3 point_;
		internal Vector3 normal_;
		internal float distance_;
	}
}

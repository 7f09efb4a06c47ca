using System;
using System.Runtime.InteropServices;

namespace Engine.Math
{
	/// <summary>
	/// A solid sphere given by its center and radius.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Sphere
	{
		internal Vector3 center_;
		internal float radius_;

		/// <summary>
		/// Creates a sphere from its center and radius.
		/// </summary>
		public Sphere(Vector3 center, float radius)
		{
			center_ = center;
			radius_ = radius;
		}

		/// <summary>
		/// Tells whether a point lies in the sphere; the surface counts as inside.
		/// </summary>
		public bool Contains(Vector3 point)
		{
			return (point - center_).MagnitudeSquared <= radius_ * radius_;
		}

		/// <summary>
		/// Tells whether the two spheres overlap.
		/// </summary>
		public bool TestIntersection(Sphere sphere)
		{
			float r = radius_ + sphere.radius_;
			return (sphere.center_ - center_).MagnitudeSquared <= r * r;
		}

		/// <summary>
		/// Tells whether some point of the sphere lies in the half space.
		/// </summary>
		public bool TestIntersection(HalfSpace halfSpace)
		{
			return Vector3.Dot(halfSpace.normal_, center_) - radius_ * halfSpace.normal_.Magnitude <= halfSpace.distance_;
		}

		/// <summary>
		/// Tells whether the sphere and the box overlap: the point of the box nearest to the
		/// center lies within the radius.
		/// </summary>
		public bool TestIntersection(Box box)
		{
			Vector3 p = box.ToLocal(center_);
			Vector3 h = box.halfDimensions_;
			Vector3 d = p - new Vector3(Functions.Clamp(p.x_, -h.x_, h.x_), Functions.Clamp(p.y_, -h.y_, h.y_), Functions.Clamp(p.z_, -h.z_, h.z_));
			return d.MagnitudeSquared <= radius_ * radius_;
		}
	}
}

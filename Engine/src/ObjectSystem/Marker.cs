using System.ComponentModel;

using Engine.Math;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Marks a place in a game world: a sphere of a radius around its game object.
	/// </summary>
	[GameObjectComponent]
	[Category("Steering")]
	public class Marker : Component
	{
		/// <summary>
		/// Gets or sets the radius of the marked sphere. Negative values are clamped to zero.
		/// </summary>
		[Category("Radius")]
		public float Radius
		{
			get { return radius_; }
			set { radius_ = System.Math.Max(value, 0f); }
		}

		/// <summary>
		/// Returns whether another game object is within the radius.
		/// </summary>
		public virtual bool IsInRange(GameObject other)
		{
			if (GameObject == null)
				return false;
			return Vector3.Distance(GameObject.Position, other.Position) <= radius_;
		}

		/// <summary>
		/// Returns whether another game object is within the radius, seen from above (the height
		/// is ignored).
		/// </summary>
		public virtual bool IsInHorizontalRange(GameObject other)
		{
			if (GameObject == null)
				return false;
			Vector3 offset = other.Position - GameObject.Position;
			return offset.X * offset.X + offset.Z * offset.Z <= radius_ * radius_;
		}

		private float radius_ = 1.0f;
	}
}

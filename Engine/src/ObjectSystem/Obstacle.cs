using System.ComponentModel;

using Engine.Math;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Represents the base class of the components that steering agents avoid.
	/// </summary>
	[GameObjectComponent]
	[Category("Steering")]
	public abstract class Obstacle : Component
	{
		/// <summary>
		/// Returns the steering force that keeps an agent from hitting this obstacle within a
		/// time, or zero when no correction is needed.
		/// </summary>
		public abstract Vector3 SteerToAvoid(SteeringBehavior agent, float minTimeToCollision);
	}
}

using System;

namespace Engine.Physics
{
	/// <summary>
	/// Arguments of one fixed step of a dynamics world.
	/// </summary>
	public sealed class TickEventArgs : EventArgs
	{
		private float timeStep_;

		public TickEventArgs( float timeStep )
		{
			this.timeStep_ = timeStep;
		}

		/// <summary>
		/// The length of the step, in seconds.
		/// </summary>
		public float TimeStep
		{
			get { return timeStep_; }
		}
	}
}

using System;
using Engine.Framework;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Arguments of the start event of a game world, game object or component.
	/// </summary>
	public sealed class StartEventArgs : EventArgs
	{
		/// <summary>
		/// Hides EventArgs.Empty: arguments without a progress callback.
		/// </summary>
		public static readonly new StartEventArgs Empty = new StartEventArgs( null );

		private ProgressDelegate progressCallback_;

		public StartEventArgs( ProgressDelegate progressCallback )
		{
			this.progressCallback_ = progressCallback;
		}

		/// <summary>
		/// Receives the progress of starting from 0 to 1; may be null.
		/// </summary>
		public ProgressDelegate ProgressCallback
		{
			get { return progressCallback_; }
		}
	}
}

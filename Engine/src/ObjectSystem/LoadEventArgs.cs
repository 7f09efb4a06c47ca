using System;
using Engine.Framework;

namespace Engine.ObjectSystem
{
	/// <summary>
	/// Arguments of the load event of a game world, game object or component.
	/// </summary>
	public sealed class LoadEventArgs : EventArgs
	{
		private bool designMode_;
		private bool preloadResources_;
		private ProgressDelegate progressCallback_;

		public LoadEventArgs( bool designMode, bool preloadResources )
			: this( designMode, preloadResources, null )
		{
		}

		public LoadEventArgs( bool designMode, bool preloadResources, ProgressDelegate progressCallback )
		{
			this.designMode_ = designMode;
			this.preloadResources_ = preloadResources;
			this.progressCallback_ = progressCallback;
		}

		/// <summary>
		/// True when the object is loaded in an editor rather than in the game.
		/// </summary>
		public bool DesignMode
		{
			get { return designMode_; }
		}

		/// <summary>
		/// True when renderer and sound resources are to be loaded now rather than on first use.
		/// </summary>
		public bool PreloadResources
		{
			get { return preloadResources_; }
		}

		/// <summary>
		/// Receives the progress of loading from 0 to 1; may be null.
		/// </summary>
		public ProgressDelegate ProgressCallback
		{
			get { return progressCallback_; }
		}
	}
}

using System;
using System.ComponentModel;
using Engine.Math;
using Engine.Video;
namespace Engine.Framework
{
	/// <summary>
	/// A <see cref="GameState"/> that displays a video.
	/// </summary>
	public class VideoState : GameState
	{
		private string path_;
		private VideoPlayer videoPlayer_;
		private bool disposePlayer_;
		private bool started_;
		/// <summary>
		/// Default applied to every player this state drives; the constructors and the VideoPlayer
		/// setter push it to the player before first use.
		/// </summary>
		private float ppLevel_ = 0.5f;
		/// <summary>
		/// Initializes a new instance of the <see cref="VideoState"/> class.
		/// </summary>
		public VideoState()
		{
			// A video frame covers the whole view each paint, so the clears are turned off; the
			// same three lines open every constructor.
			ClearColor   = false;
			ClearDepth   = false;
			ClearStencil = false;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="VideoState"/> class.
		/// </summary>
		public VideoState(VideoPlayer videoPlayer)
		{
			ClearColor   = false;
			ClearDepth   = false;
			ClearStencil = false;
			videoPlayer_ = videoPlayer;
			// With this overload the state owns the player and disposes it in Dispose or when
			// VideoPlayer is replaced.
			disposePlayer_ = true;
			if (videoPlayer_ != null) {
				videoPlayer_.PostProcessingLevel = ppLevel_;
			}
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="VideoState"/> class.
		/// </summary>
		public VideoState(VideoPlayer videoPlayer, bool takeOwnership)
		{
			ClearColor   = false;
			ClearDepth   = false;
			ClearStencil = false;
			videoPlayer_ = videoPlayer;
			// When takeOwnership is false the caller keeps the player alive; Dispose and the
			// VideoPlayer setter only drop the reference.
			disposePlayer_ = takeOwnership;
			if (videoPlayer_ != null) {
				videoPlayer_.PostProcessingLevel = ppLevel_;
			}
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="VideoState"/> class.
		/// </summary>
		public VideoState(IntPtr windowHandle, string path)
		{
			ClearColor   = false;
			ClearDepth   = false;
			ClearStencil = false;
			path_          = path;
			// The player is created with the current post processing level, so no separate
			// assignment follows as in the other constructors.
			videoPlayer_   = new VideoPlayer(windowHandle, path, ppLevel_);
			disposePlayer_ = true;
		}
		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="VideoState"/>
		/// and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged
		/// resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (videoPlayer_ != null) {
					if (disposePlayer_) {
						videoPlayer_.Dispose();
					}
					// The reference is dropped even when not owned, so later paint or update calls
					// after disposal do nothing.
					videoPlayer_ = null;
				}
				path_ = null;
			}
			base.Dispose(disposing);
		}
		#region Current
		/// <summary>
		/// Gets the current <see cref="VideoState"/>.
		/// </summary>
		/// <value>The current <see cref="GameState"/>, or <c>null</c> if
		/// no <see cref="GameState"/> is available or the current
		/// <see cref="GameState"/> is not a <see cref="VideoState"/>.</value>
		public static VideoState Current
		{
			get {
				if (Game.Instance == null) {
					return null;
				}
				return (Game.Instance.GameState as VideoState);
			}
		}
		#endregion
		#region Name
		/// <summary>
		/// Gets the asset name.
		/// </summary>
		/// <value>The asset name, without leading directories or extension,
		/// or <c>null</c>.</value>
		[Browsable(false)]
		public string Name
		{
			get {
				if (path_ == null) {
					return null;
				}
				return System.IO.Path.GetFileNameWithoutExtension(path_);
			}
		}
		#endregion
		#region Path
		/// <summary>
		/// Gets the asset path.
		/// </summary>
		/// <value>The path given at the construction of the instance.</value>
		public string Path
		{
			get {
				return path_;
			}
		}
		#endregion
		#region VideoPlayer
		/// <summary>
		/// Gets or sets the <see cref="Engine.Video.VideoPlayer"/> that displays the video.
		/// </summary>
		/// <value>The <see cref="Engine.Video.VideoPlayer"/> that displays the video.</value>
		[Browsable(false)]
		public VideoPlayer VideoPlayer
		{
			get {
				return videoPlayer_;
			}
			protected set {
				if (videoPlayer_ != value) {
					// The outgoing player is disposed only if this state owned it; a caller-owned
					// one is left running for the caller to handle.
					if (videoPlayer_ != null && disposePlayer_) {
						videoPlayer_.Dispose();
					}
					videoPlayer_ = value;
					if (videoPlayer_ != null) {
						videoPlayer_.PostProcessingLevel = ppLevel_;
						// Playback restarts at once only if the first update already started the
						// old player and the state is not suspended; otherwise OnUpdate or
						// OnResume starts it.
						if (started_ && !IsSuspended) {
							videoPlayer_.Play();
						}
					}
					// Any player assigned through the setter becomes owned, whatever the ownership
					// of the previous one.
					disposePlayer_ = true;
					// Resets the state's clock so Time reads zero from the moment the new player
					// is set.
					TimeOffset = -Time;
				}
			}
		}
		#endregion
		#region PostProcessingLevel
		/// <summary>
		/// Gets or sets the level of advanced post processing applied to the video.
		/// </summary>
		/// <value>The level of advanced post processing applied to the video, from
		/// <c>0.0f</c> (no processing) to <c>1.0f</c> (the highest quality processing),
		/// with a default value of <c>0.5f</c>.</value>
		public float PostProcessingLevel
		{
			get {
				return ppLevel_;
			}
			set {
				// Out of range values are clamped, so 1.7f stores 1.0f and -0.2f stores 0.0f.
				ppLevel_ = Functions.Clamp(value, 0.0f, 1.0f);
				if (videoPlayer_ != null) {
					videoPlayer_.PostProcessingLevel = ppLevel_;
				}
			}
		}
		#endregion
		/// <summary>
		/// Occurs when the <see cref="GameState"/> is suspended.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnSuspended(EventArgs e)
		{
			base.OnSuspended(e);
			if (videoPlayer_ != null) {
				videoPlayer_.Pause();
			}
		}
		/// <summary>
		/// Occurs when the <see cref="GameState"/> is resumed after being suspended.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnResume(EventArgs e)
		{
			// The player is resumed before the base handler runs, the reverse of OnSuspended,
			// which pauses after it.
			if (videoPlayer_ != null) {
				videoPlayer_.Play();
			}
			base.OnResume(e);
		}
		/// <summary>
		/// Occurs when the model of the <see cref="GameState"/> is updated.
		/// </summary>
		/// <param name="e">An <see cref="UpdateEventArgs"/> that contains the event data.</param>
		protected override void OnUpdate(UpdateEventArgs e)
		{
			base.OnUpdate(e);
			if (videoPlayer_ != null) {
				// Playback begins on the first update rather than at construction, so a state
				// built ahead of time does not start the video early.
				if (!started_) {
					videoPlayer_.Play();
					started_ = true;
				}
				VideoUpdateResult result = videoPlayer_.Update();
				// A finished result may be reported on several updates; Finish guards against
				// repeats only through the disposal check below.
				if (result == VideoUpdateResult.End) {
					RaiseVideoFinishedEvent();
				}
			}
		}
		/// <summary>
		/// Occurs when the view of the <see cref="GameState"/> is painted.
		/// </summary>
		/// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (videoPlayer_ != null) {
				videoPlayer_.Paint();
			}
		}
		#region Events
		/// <summary>
		/// Occurs when the <see cref="VideoPlayer"/> reaches the end of a video.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		/// <remarks>
		/// Default behaviour calls Finish().
		/// </remarks>
		protected virtual void OnVideoFinished(EventArgs e)
		{
			Finish();
		}
		/// <summary>
		/// Calls <see cref="OnVideoFinished"/> unless the state is disposed or being disposed.
		/// </summary>
		protected void RaiseVideoFinishedEvent()
		{
			// Finishing can dispose this state, so the check keeps a finish reported during or
			// after disposal from calling Finish again.
			if (!IsDisposed && !Disposing) {
				OnVideoFinished(EventArgs.Empty);
			}
		}
		#endregion
	}
}

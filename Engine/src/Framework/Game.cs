using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Xml;
using Engine.Audio;
using Engine.FileSystem;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Input;
using Engine.Math;
using Engine.Video;

namespace Engine.Framework
{
	/// <summary>
	/// Represents a game engine instance.
	/// </summary>
	public class Game: IDisposable
	{
		private static GameConfiguration configuration_ = null;
		private static Game instance_ = null;
		private bool disposing_ = false;
		private bool disposed_ = false;
		private LogWriter logWriter_ = null;
		private CacheStrategies cacheStrategy_ = CacheStrategies.EmptyRendererCacheOnStateChange | CacheStrategies.EmptySoundSystemCacheOnStateChange;
		private GCStrategies gcStrategy_ = GCStrategies.CollectOnStateChange;
		private GameOptions options_ = null;
		private VirtualFileSystem archive_ = null;
		private InputHandler inputHandler_ = null;
		private Renderer renderer_ = null;
		private RenderableFont logFont_ = null;
		private SoundSystem audio_ = null;
		private Rational aspectRatio_ = new Rational(-1, -1);
		private GameState gameState_ = null;
		private bool paintBlackBars_ = true;
		private bool loaded_ = false;
		private int suspendCount_ = 0;
		private bool started_ = false;
		private bool finished_ = false;
		private GameVideoAndScreenshotWriter vsWriter_ = null;

		/// <summary>
		/// Represents a function that handles <see cref="Game.Disposed"/> events raised by <see cref="Game"/> instances.
		/// </summary>
		public event EventHandler Disposed;

		/// <summary>
		/// Initializes a new instance of the <see cref="Game"/> class.
		/// </summary>
		public Game()
		{
			// Only one Game may exist at a time; another can be constructed only after the current
			// one is disposed.
			if(instance_!=null)
				throw new InvalidOperationException();
			logWriter_ = new LogWriter();
			if(instance_==null)
				instance_ = this;
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="Game"/> instance and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">
		/// <b>true</b> to release both managed and unmanaged resources,
		/// <b>false</b> to release only unmanaged resources.
		/// </param>
		protected virtual void
		Dispose(bool disposing)
		{
			if(disposing)
			{
				// Recording is stopped first so its encoder thread finishes before renderer and
				// other resources go away.
				if(vsWriter_!=null)
				{
					vsWriter_.Dispose();
					vsWriter_ = null;
				}
				if(gameState_!=null)
				{
					gameState_.Dispose();
					gameState_ = null;
				}
				if(audio_!=null)
				{
					audio_.Dispose();
					audio_ = null;
				}
				if(logFont_!=null)
				{
					logFont_.Dispose();
					logFont_ = null;
				}
				if(renderer_!=null)
				{
					renderer_.Dispose();
					renderer_ = null;
				}
				if(inputHandler_!=null)
				{
					inputHandler_.KeyPressed -= new KeyEventHandler(HandleKeyPressed);
					inputHandler_.KeyReleased -= new KeyEventHandler(HandleKeyReleased);
					inputHandler_.MouseButtonPressed -= new MouseButtonEventHandler(HandleMouseButtonPressed);
					inputHandler_.MouseButtonReleased -= new MouseButtonEventHandler(HandleMouseButtonReleased);
					inputHandler_.MouseAxisChanged -= new MouseAxisEventHandler(HandleMouseAxisChanged);
					inputHandler_.ControllerButtonPressed -= new ControllerButtonEventHandler(HandleControllerButtonPressed);
					inputHandler_.ControllerButtonReleased -= new ControllerButtonEventHandler(HandleControllerButtonReleased);
					inputHandler_.ControllerAxisChanged -= new ControllerAxisEventHandler(HandleControllerAxisChanged);
					inputHandler_.ControllerDPadChanged -= new ControllerDPadEventHandler(HandleControllerDPadChanged);
					inputHandler_.ButtonPressed -= new ButtonEventHandler(HandleButtonPressed);
					inputHandler_.ButtonReleased -= new ButtonEventHandler(HandleButtonReleased);
					inputHandler_.AxisChanged -= new AxisEventHandler(HandleAxisChanged);
					inputHandler_.Dispose();
					inputHandler_ = null;
				}
				if(archive_!=null)
				{
					archive_.Dispose();
					archive_ = null;
				}
				if(options_!=null)
				{
					// Options are not owned by the game: they are only unhooked, never disposed.
					options_.PropertyChanged -= new PropertyChangedEventHandler(HandleOptionsPropertyChanged);
					options_ = null;
				}
				if(logWriter_!=null)
				{
					logWriter_.Close();
					logWriter_ = null;
				}
			}
			// Clears the singleton only if it still points to this object.
			if((object)instance_==(object)this)
				instance_ = null;
			disposed_ = true;
			if(disposing)
			{
				// Raised once; handlers are dropped afterwards so a second Dispose does not call
				// them again.
				if(Disposed!=null) {
					Disposed(this, EventArgs.Empty);
					Disposed = null;
				}
			}
		}

		/// <summary>
		/// Releases all resources used by the <see cref="Game"/>.
		/// </summary>
		public void
		Dispose()
		{
			this.disposing_ = true;
			this.Dispose(true);
			this.disposing_ = false;
		}

		/// <summary>
		/// Gets global game configuration.
		/// </summary>
		public static GameConfiguration
		Configuration
		{
			get
			{
				if(configuration_==null)
					LoadConfiguration();
				return configuration_;
			}
		}

		/// <summary>
		/// Gets the singleton instance of the <see cref="Game" /> class.
		/// </summary>
		/// <value>
		/// The singleton instance or <b>null</b> if the property has not been set.
		/// </value>
		public static Game
		Instance
		{
			get
			{
				return instance_;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the game is in the process of being disposed.
		/// </summary>
		[Browsable(false)]
		public bool
		Disposing
		{
			get
			{
				return this.disposing_;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the game has been disposed.
		/// </summary>
		[Browsable(false)]
		public bool
		IsDisposed
		{
			get
			{
				return this.disposed_;
			}
		}

		/// <summary>
		/// Gets or sets the game cache strategy.
		/// </summary>
		/// <value>
		/// The game cache strategy.
		/// </value>
		[Editor("Gde.Editors.FlagsEditor, Gde, " +
			"Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[Category("Runtime")]
		public CacheStrategies
		CacheStrategy
		{
			get
			{
				return this.cacheStrategy_;
			}
			set
			{
				this.cacheStrategy_ = value;
			}
		}

		/// <summary>
		/// Gets or sets the game garbage collection strategy.
		/// </summary>
		/// <value>
		/// The game garbage collection strategy.
		/// </value>
		[Editor("Gde.Editors.FlagsEditor, Gde, " +
			"Culture=neutral, PublicKeyToken=57fda09c79888e11",
			"System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[Category("Runtime")]
		public GCStrategies
		GCStrategy
		{
			get
			{
				return this.gcStrategy_;
			}
			set
			{
				this.gcStrategy_ = value;
			}
		}

		/// <summary>
		/// Gets or sets the game options.
		/// </summary>
		/// <value>
		/// The game options.
		/// </value>
		public GameOptions
		Options
		{
			get
			{
				return this.options_;
			}
			set
			{
				if((object)this.options_!=(object)value) {
					if(this.options_!=null) {
						this.options_.PropertyChanged -= new PropertyChangedEventHandler(HandleOptionsPropertyChanged);
					}
					this.options_ = value;
					if(this.options_!=null) {
						if(this.renderer_!=null) {
							this.renderer_.DisplaySynchronization = this.options_.DisplaySynchronization;
							this.renderer_.MaxAnisotropy = this.options_.MaxAnisotropy;
						}
						if(this.audio_!=null) {
							// Gain channel 0 is sound, 1 speech, 2 music, the same mapping used in
							// the SoundSystem setter and the options handler.
							this.audio_.SetGain(0, this.options_.SoundGain);
							this.audio_.SetGain(1, this.options_.SpeechGain);
							this.audio_.SetGain(2, this.options_.MusicGain);
						}
						this.options_.PropertyChanged += new PropertyChangedEventHandler(HandleOptionsPropertyChanged);
					} else {
						// Without options the renderer falls back to no sync and anisotropy 1, and
						// gains to the project configuration defaults.
						if(this.renderer_!=null) {
							this.renderer_.DisplaySynchronization = DisplaySynchronization.Disabled;
							this.renderer_.MaxAnisotropy = 1.0F;
						}
						if(this.audio_!=null) {
							this.audio_.SetGain(0, Project.Configuration.SoundGain);
							this.audio_.SetGain(1, Project.Configuration.SpeechGain);
							this.audio_.SetGain(2, Project.Configuration.MusicGain);
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the game archive.
		/// </summary>
		/// <value>
		/// The game archive.
		/// </value>
		[Browsable(false)]
		public VirtualFileSystem
		Archive
		{
			get
			{
				return this.archive_;
			}
			set
			{
				// The old archive is owned by the game and disposed on replacement; the new one
				// becomes the default file system.
				if(this.archive_!=value) {
					if(this.archive_!=null) {
						this.archive_.Dispose();
					}
					this.archive_ = value;
					if(this.archive_!=null) {
						this.archive_.MakeDefault();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the game input handler.
		/// </summary>
		/// <value>
		/// The game input handler.
		/// </value>
		[Browsable(false)]
		public InputHandler
		InputHandler
		{
			get
			{
				return this.inputHandler_;
			}
			set
			{
				if(this.inputHandler_!=value)
				{
					if(this.inputHandler_!=null) {
						this.inputHandler_.KeyPressed -= new KeyEventHandler(HandleKeyPressed);
						this.inputHandler_.KeyReleased -= new KeyEventHandler(HandleKeyReleased);
						this.inputHandler_.MouseButtonPressed -= new MouseButtonEventHandler(HandleMouseButtonPressed);
						this.inputHandler_.MouseButtonReleased -= new MouseButtonEventHandler(HandleMouseButtonReleased);
						this.inputHandler_.MouseAxisChanged -= new MouseAxisEventHandler(HandleMouseAxisChanged);
						this.inputHandler_.ControllerButtonPressed -= new ControllerButtonEventHandler(HandleControllerButtonPressed);
						this.inputHandler_.ControllerButtonReleased -= new ControllerButtonEventHandler(HandleControllerButtonReleased);
						this.inputHandler_.ControllerAxisChanged -= new ControllerAxisEventHandler(HandleControllerAxisChanged);
						this.inputHandler_.ControllerDPadChanged -= new ControllerDPadEventHandler(HandleControllerDPadChanged);
						this.inputHandler_.ButtonPressed -= new ButtonEventHandler(HandleButtonPressed);
						this.inputHandler_.ButtonReleased -= new ButtonEventHandler(HandleButtonReleased);
						this.inputHandler_.AxisChanged -= new AxisEventHandler(HandleAxisChanged);
						this.inputHandler_.Dispose();
					}
					this.inputHandler_ = value;
					if(this.inputHandler_!=null) {
						this.inputHandler_.MakeCurrent();
						// Bindings are cleared and reloaded from the project configuration every
						// time a handler is attached.
						this.inputHandler_.ClearBindings();
						if(Project.Configuration.XmlDocument!=null) {
							this.inputHandler_.LoadBindings(Project.Configuration.XmlDocument.DocumentElement);
						}
						this.inputHandler_.KeyPressed += new KeyEventHandler(HandleKeyPressed);
						this.inputHandler_.KeyReleased += new KeyEventHandler(HandleKeyReleased);
						this.inputHandler_.MouseButtonPressed += new MouseButtonEventHandler(HandleMouseButtonPressed);
						this.inputHandler_.MouseButtonReleased += new MouseButtonEventHandler(HandleMouseButtonReleased);
						this.inputHandler_.MouseAxisChanged += new MouseAxisEventHandler(HandleMouseAxisChanged);
						this.inputHandler_.ControllerButtonPressed += new ControllerButtonEventHandler(HandleControllerButtonPressed);
						this.inputHandler_.ControllerButtonReleased += new ControllerButtonEventHandler(HandleControllerButtonReleased);
						this.inputHandler_.ControllerAxisChanged += new ControllerAxisEventHandler(HandleControllerAxisChanged);
						this.inputHandler_.ControllerDPadChanged += new ControllerDPadEventHandler(HandleControllerDPadChanged);
						this.inputHandler_.ButtonPressed += new ButtonEventHandler(HandleButtonPressed);
						this.inputHandler_.ButtonReleased += new ButtonEventHandler(HandleButtonReleased);
						this.inputHandler_.AxisChanged += new AxisEventHandler(HandleAxisChanged);
					}
					this.UpdateViewport();
				}
			}
		}

		/// <summary>
		/// Gets or sets the game renderer.
		/// </summary>
		/// <value>
		/// The game renderer.
		/// </value>
		[Browsable(false)]
		public Renderer
		Renderer
		{
			get
			{
				return this.renderer_;
			}
			set
			{
				if(this.renderer_!=value) {
					if(this.renderer_!=null) {
						this.renderer_.Dispose();
					}
					this.renderer_ = value;
					if(this.renderer_!=null) {
						this.renderer_.MakeCurrent();
						if(this.options_!=null) {
							this.renderer_.DisplaySynchronization = this.options_.DisplaySynchronization;
							this.renderer_.MaxAnisotropy = this.options_.MaxAnisotropy;
						}
					}
					this.UpdateViewport();
				}
			}
		}

		/// <summary>
		/// Gets or sets the game sound system.
		/// </summary>
		/// <value>
		/// The game sound system.
		/// </value>
		[Browsable(false)]
		public SoundSystem
		SoundSystem
		{
			get
			{
				return this.audio_;
			}
			set
			{
				if(this.audio_!=value) {
					if(this.audio_!=null) {
						this.audio_.Dispose();
					}
					this.audio_ = value;
					if(this.audio_!=null) {
						this.audio_.MakeCurrent();
						if(this.options_!=null) {
							this.audio_.SetGain(0, this.options_.SoundGain);
							this.audio_.SetGain(1, this.options_.SpeechGain);
							this.audio_.SetGain(2, this.options_.MusicGain);
						} else {
							this.audio_.SetGain(0, Project.Configuration.SoundGain);
							this.audio_.SetGain(1, Project.Configuration.SpeechGain);
							this.audio_.SetGain(2, Project.Configuration.MusicGain);
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the game aspect ratio.
		/// </summary>
		/// <value>
		/// The game screen aspect ratio.
		/// </value>
		[TypeConverter(typeof(AspectRatioConverter))]
		public Rational
		AspectRatio
		{
			get
			{
				// (-1, -1) marks "not set"; the first read takes the project configuration value
				// and keeps it.
				if(this.aspectRatio_.Numerator==-1 && this.aspectRatio_.Denominator==-1)
					this.aspectRatio_ = Project.Configuration.AspectRatio;
				return this.aspectRatio_;
			}
			set
			{
				this.aspectRatio_ = value;
				this.UpdateViewport();
			}
		}

		/// <summary>
		/// Gets or sets the game state.
		/// </summary>
		/// <value>
		/// The game state or <b>null</b> if the property has not been set.
		/// </value>
		[Browsable(false)]
		public GameState
		GameState
		{
			get
			{
				return this.gameState_;
			}
			set
			{
				// Reference comparison, so setting the same state again does nothing and does not
				// flush caches.
				if((object)this.gameState_!=(object)value) {
					this.RaiseGameStateChangingEvent();
					// A state that is already disposing, such as one being torn down from its own
					// Dispose, is not detached or disposed a second time.
					if(this.gameState_!=null && !this.gameState_.Disposing) {
						this.gameState_.Game = null;
						this.gameState_.Dispose();
					}
					// Caches and GC run after the old state is disposed and before the new one is
					// attached, so the old state's assets can be released and the new state loads
					// its own afresh.
					if((this.CacheStrategy & CacheStrategies.EmptyModelCacheOnStateChange)!=0)
						AssetLoader.EmptyModelCache();
					if(this.renderer_!=null && (this.CacheStrategy & CacheStrategies.EmptyRendererCacheOnStateChange)!=0) {
						this.renderer_.EmptyGeometryCache();
						this.renderer_.EmptyMapCache();
						this.renderer_.EmptyShaderCache();
					}
					if(this.audio_!=null && (this.CacheStrategy & CacheStrategies.EmptySoundSystemCacheOnStateChange)!=0)
						this.audio_.EmptySoundCache();
					if((this.GCStrategy & GCStrategies.CollectOnStateChange)!=0)
						this.GCCollect(this.GCStrategy);
					this.gameState_ = value;
					if(this.gameState_!=null) {
						this.gameState_.Game = this;
						// A state swapped in while the game is suspended starts suspended too, so
						// a later Resume resumes it along with the rest.
						if(this.IsSuspended && !this.gameState_.IsSuspended)
							this.gameState_.Suspend();
					}
					this.RaiseGameStateChangedEvent();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether to paint black bars around the rendering frame.
		/// </summary>
		/// <value>
		/// <b>true</b> if black bars are painted, <b>false</b> otherwise.
		/// </value>
		[Browsable(false)]
		public bool
		PaintBlackBars
		{
			get
			{
				return this.paintBlackBars_;
			}
			set
			{
				this.paintBlackBars_ = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the game is loaded.
		/// </summary>
		[Browsable(false)]
		public bool
		IsLoaded
		{
			get
			{
				return this.loaded_;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the game is in suspended mode.
		/// </summary>
		[Browsable(false)]
		public bool
		IsSuspended
		{
			get
			{
				return this.suspendCount_>0;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the game is started.
		/// </summary>
		[Browsable(false)]
		public bool
		IsStarted
		{
			get
			{
				return this.started_;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the game is finished.
		/// </summary>
		[Browsable(false)]
		public bool
		IsFinished
		{
			get
			{
				return this.finished_;
			}
		}

		/// <summary>
		/// Gets the game video and screenshot writer.
		/// </summary>
		[Browsable(false)]
		public GameVideoAndScreenshotWriter
		VideoAndScreenshotWriter
		{
			get
			{
				// A disposed writer is replaced by a fresh one on access, so callers always get a
				// usable writer.
				if(this.vsWriter_==null || this.vsWriter_.IsDisposed)
					this.vsWriter_ = new GameVideoAndScreenshotWriter();
				return this.vsWriter_;
			}
		}

		/// <summary>
		/// Loads the game configuration.
		/// </summary>
		/// <exception cref="System.SystemException">
		/// The operation failed.
		/// </exception>
		public static void
		LoadConfiguration()
		{
			// Any load failure falls back to default settings instead of throwing; only
			// application and system errors are written to the error console.
			try {
				configuration_ = GameConfiguration.Load();
				if(configuration_==null)
					configuration_ = new GameConfiguration();
			} catch(IOException) {
				configuration_ = new GameConfiguration();
			} catch(UnauthorizedAccessException) {
				configuration_ = new GameConfiguration();
			} catch(ApplicationException e) {
				Console.Error.WriteLine(e.Message);
				configuration_ = new GameConfiguration();
			} catch(SystemException e) {
				Console.Error.WriteLine(e.Message);
				configuration_ = new GameConfiguration();
			}
		}

		/// <summary>
		/// Makes the game resources current.
		/// </summary>
		public void
		MakeCurrent()
		{
			if(this.inputHandler_!=null)
				this.inputHandler_.MakeCurrent();
			if(this.renderer_!=null)
				this.renderer_.MakeCurrent();
			if(this.audio_!=null)
				this.audio_.MakeCurrent();
			this.UpdateViewport();
		}

		/// <summary>
		/// Suspends game execution, synchronously.
		/// </summary>
		public void
		Suspend()
		{
			// Suspends nest: only the first call raises Suspended, and each needs a matching
			// Resume.
			this.suspendCount_++;
			if(this.suspendCount_==1)
				this.RaiseSuspendedEvent();
		}

		/// <summary>
		/// Resumes game execution, synchronously.
		/// </summary>
		public void
		Resume()
		{
			// Resume is raised only when the last nested suspend is released. Extra calls drive
			// the count below zero, and IsSuspended then stays false until as many Suspend calls
			// are made again.
			if(this.suspendCount_==1)
				this.RaiseResumeEvent();
			this.suspendCount_--;
		}

		/// <summary>
		/// Executes one game loop iteration, synchronously.
		/// </summary>
		public void
		Update()
		{
			if(this.finished_)
				return;
			// While suspended nothing updates and IsStarted is not set; Paint still runs.
			if(this.suspendCount_==0) {
				if(this.inputHandler_!=null)
					this.inputHandler_.MakeCurrent();
				if(this.renderer_!=null)
					this.renderer_.MakeCurrent();
				if(this.audio_!=null)
					this.audio_.MakeCurrent();
				this.RaiseUpdateEvent();
				if((this.GCStrategy & GCStrategies.CollectEveryFrame)!=0)
					this.GCCollect(this.GCStrategy);
				// Set only after the first unsuspended update, so IsStarted stays false while the
				// game begins suspended.
				this.started_ = true;
			}
		}

		/// <summary>
		/// Renders a view of the game, synchronously.
		/// </summary>
		public void
		Paint()
		{
			if(this.renderer_!=null) {
				this.renderer_.MakeCurrent();
				this.RaisePaintEvent(new PaintEventArgs(this.renderer_));
				if(this.paintBlackBars_)
					this.RenderBlackBars();
				// The frame is captured after the black bars are drawn and before the debug text,
				// so recordings and screenshots hold the letterboxed image without overlay text.
				if(this.vsWriter_!=null)
					this.vsWriter_.ProcessCurrentFrame(this.renderer_);
				this.DrawDebugString();
				this.renderer_.SwapBuffers();
			}
		}

		/// <summary>
		/// Handles graphics target resizing, synchronously.
		/// </summary>
		public void
		Reshape()
		{
			this.RaiseReshapeEvent();
		}

		/// <summary>
		/// Flags the game for finishing.
		/// </summary>
		public void
		Finish()
		{
			if(!this.finished_)
				this.finished_ = true;
		}

		/// <summary>
		/// Handles <see cref="Game.Load"/> events raised by the game.
		/// </summary>
		/// <param name="e">
		/// An <see cref="System.EventArgs"/> that contains no event data.
		/// </param>
		protected virtual void
		OnLoad(EventArgs e)
		{
		}

		/// <summary>
		/// Handles <see cref="Game.GameStateChanging"/> events raised by the game.
		/// </summary>
		/// <param name="e">
		/// An <see cref="System.EventArgs"/> that contains no event data.
		/// </param>
		protected virtual void
		OnGameStateChanging(EventArgs e)
		{
		}

		/// <summary>
		/// Handles <see cref="Game.GameStateChanged"/> events raised by the game.
		/// </summary>
		/// <param name="e">
		/// An <see cref="System.EventArgs"/> that contains no event data.
		/// </param>
		protected virtual void
		OnGameStateChanged(EventArgs e)
		{
		}

		/// <summary>
		/// Handles <see cref="GameState.Finished"/> events raised by the game.
		/// </summary>
		/// <param name="e">
		/// An <see cref="FinishEventArgs"/> that contains the event data.
		/// </param>
		protected virtual void
		OnGameStateFinished(FinishEventArgs e)
		{
			// FinishTag picks what comes next: a GameState instance is used as-is, a GameState
			// type with a public parameterless constructor is created, and anything else,
			// including null, ends the game.
			if(e.FinishTag is GameState)
				this.GameState = (GameState)e.FinishTag;
			else if(e.FinishTag is Type && typeof(GameState).IsAssignableFrom((Type)e.FinishTag) && ((Type)e.FinishTag).GetConstructor(Type.EmptyTypes)!=null)
				this.GameState = (GameState)Activator.CreateInstance((Type)e.FinishTag);
			else
				this.Finish();
		}

		/// <summary>
		/// Handles <see cref="Game.Suspended"/> events raised by the game.
		/// </summary>
		/// <param name="e">
		/// An <see cref="System.EventArgs"/> that contains no event data.
		/// </param>
		protected virtual void
		OnSuspended(EventArgs e)
		{
			// Suspend stops the game state first, then audio; OnResume does the reverse order.
			if(this.gameState_!=null)
				this.gameState_.Suspend();
			if(this.audio_!=null)
				this.audio_.Suspend();
		}

		/// <summary>
		/// Handles <see cref="Game.Resume"/> events raised by the game.
		/// </summary>
		/// <param name="e">
		/// An <see cref="System.EventArgs"/> that contains no event data.
		/// </param>
		protected virtual void
		OnResume(EventArgs e)
		{
			if(this.audio_!=null)
				this.audio_.Resume();
			if(this.gameState_!=null)
				this.gameState_.Resume();
		}

		/// <summary>
		/// Handles <see cref="Game.Update"/> events raised by the game.
		/// </summary>
		/// <param name="e">
		/// An <see cref="System.EventArgs"/> that contains no event data.
		/// </param>
		protected virtual void
		OnUpdate(EventArgs e)
		{
			if(this.gameState_!=null)
				this.gameState_.Update();
			if(this.audio_!=null)
				this.audio_.Process();
			if(this.inputHandler_!=null)
				this.inputHandler_.Capture();
			// Checked after input capture so a state that finished during its Update is replaced
			// in this same iteration.
			if(this.gameState_!=null && this.gameState_.IsFinished)
				this.RaiseGameStateFinishedEvent(new FinishEventArgs(this.gameState_.FinishTag));
		}

		/// <summary>
		/// Handles <see cref="Game.Paint"/> events raised by the game.
		/// </summary>
		/// <param name="e">
		/// An <see cref="PaintEventArgs"/> that contains the event data.
		/// </param>
		protected virtual void
		OnPaint(PaintEventArgs e)
		{
			if(this.gameState_!=null) {
				this.gameState_.Paint(e.Renderer);
			} else {
				// With no state, the frame is cleared to black so stale content is not shown.
				this.renderer_.ClearBuffers(ColorMask.All, Color3.Black);
			}
		}

		/// <summary>
		/// Handles <see cref="Game.Reshape"/> events raised by the game.
		/// </summary>
		/// <param name="e">
		/// An <see cref="System.EventArgs"/> that contains no event data.
		/// </param>
		protected virtual void
		OnReshape(EventArgs e)
		{
			this.UpdateViewport();
			if(this.gameState_!=null)
				this.gameState_.Reshape();
		}

		/// <summary>
		/// Handles <see cref="Game.CharacterInput"/> events raised by the game.
		/// </summary>
		/// <param name="e">
		/// An <see cref="CharacterInputEventArgs"/> that contains the event data.
		/// </param>
		protected virtual void
		OnCharacterInput(CharacterInputEventArgs e)
		{
			if(this.gameState_!=null)
				this.gameState_.RaiseCharacterInputEvent(e);
		}

		/// <summary>
		/// Raises a <b>Load</b> event synchronously.
		/// </summary>
		public void
		RaiseLoadEvent()
		{
			if(!this.IsDisposed && !this.Disposing) {
				// Load may run only once per game.
				if(this.loaded_)
					throw new InvalidOperationException();
				this.OnLoad(EventArgs.Empty);
				this.loaded_ = true;
			}
		}

		private void
		RaiseGameStateChangingEvent()
		{
			if(!this.IsDisposed) {
				this.OnGameStateChanging(EventArgs.Empty);
			}
		}

		private void
		RaiseGameStateChangedEvent()
		{
			if(!this.IsDisposed) {
				this.OnGameStateChanged(EventArgs.Empty);
			}
		}

		private void
		RaiseGameStateFinishedEvent(FinishEventArgs e)
		{
			if(!this.IsDisposed && !this.Disposing) {
				this.OnGameStateFinished(e);
			}
		}

		private void
		RaiseSuspendedEvent()
		{
			if(!this.IsDisposed && !this.Disposing) {
				this.OnSuspended(EventArgs.Empty);
			}
		}

		private void
		RaiseResumeEvent()
		{
			if(!this.IsDisposed && !this.Disposing) {
				this.OnResume(EventArgs.Empty);
			}
		}

		private void
		RaiseUpdateEvent()
		{
			if(!this.IsDisposed && !this.Disposing) {
				this.OnUpdate(EventArgs.Empty);
			}
		}

		private void
		RaisePaintEvent(PaintEventArgs e)
		{
			if(!this.IsDisposed && !this.Disposing) {
				this.OnPaint(e);
			}
		}

		private void
		RaiseReshapeEvent()
		{
			if(!this.IsDisposed && !this.Disposing) {
				this.OnReshape(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Raises a <b>CharacterInput</b> event synchronously.
		/// </summary>
		public void
		RaiseCharacterInputEvent(CharacterInputEventArgs e)
		{
			if(!this.IsDisposed && !this.Disposing) {
				this.OnCharacterInput(e);
			}
		}

		private void
		HandleOptionsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			GameOptions options = (GameOptions)sender;
			switch(e.PropertyName) {
				case "SoundGain":
					if(this.audio_!=null)
						this.audio_.SetGain(0, options.SoundGain);
					break;

				case "SpeechGain":
					if(this.audio_!=null)
						this.audio_.SetGain(1, options.SpeechGain);
					break;

				case "MusicGain":
					if(this.audio_!=null)
						this.audio_.SetGain(2, options.MusicGain);
					break;

				case "DisplaySynchronization":
					if(this.renderer_!=null)
						this.renderer_.DisplaySynchronization = options.DisplaySynchronization;
					break;

				case "MaxAnisotropy":
					if(this.renderer_!=null)
						this.renderer_.MaxAnisotropy = options.MaxAnisotropy;
					break;
			}
		}

		private void
		HandleKeyPressed(object sender, KeyEventArgs e)
		{
			if(this.gameState_!=null)
				this.gameState_.RaiseKeyPressedEvent(e);
		}

		private void
		HandleKeyReleased(object sender, KeyEventArgs e)
		{
			if(this.gameState_!=null)
				this.gameState_.RaiseKeyReleasedEvent(e);
		}

		private void
		HandleMouseButtonPressed(object sender, MouseButtonEventArgs e)
		{
			if(this.gameState_!=null)
				this.gameState_.RaiseMouseButtonPressedEvent(e);
		}

		private void
		HandleMouseButtonReleased(object sender, MouseButtonEventArgs e)
		{
			if(this.gameState_!=null)
				this.gameState_.RaiseMouseButtonReleasedEvent(e);
		}

		private void
		HandleMouseAxisChanged(object sender, MouseAxisEventArgs e)
		{
			if(this.gameState_!=null)
				this.gameState_.RaiseMouseAxisChangedEvent(e);
		}

		private void
		HandleControllerButtonPressed(object sender, ControllerButtonEventArgs e)
		{
			if(this.gameState_!=null)
				this.gameState_.RaiseControllerButtonPressedEvent(e);
		}

		private void
		HandleControllerButtonReleased(object sender, ControllerButtonEventArgs e)
		{
			if(this.gameState_!=null)
				this.gameState_.RaiseControllerButtonReleasedEvent(e);
		}

		private void
		HandleControllerAxisChanged(object sender, ControllerAxisEventArgs e)
		{
			if(this.gameState_!=null)
				this.gameState_.RaiseControllerAxisChangedEvent(e);
		}

		private void
		HandleControllerDPadChanged(object sender, ControllerDPadEventArgs e)
		{
			if(this.gameState_!=null)
				this.gameState_.RaiseControllerDPadChangedEvent(e);
		}

		private void
		HandleButtonPressed(object sender, ButtonEventArgs e)
		{
			if(this.gameState_!=null)
				this.gameState_.RaiseButtonPressedEvent(e);
		}

		private void
		HandleButtonReleased(object sender, ButtonEventArgs e)
		{
			if(this.gameState_!=null)
				this.gameState_.RaiseButtonReleasedEvent(e);
		}

		private void
		HandleAxisChanged(object sender, AxisEventArgs e)
		{
			if(this.gameState_!=null)
				this.gameState_.RaiseAxisChangedEvent(e);
		}

		private void
		UpdateViewport()
		{
			if(this.renderer_!=null) {
				int width = this.renderer_.FramebufferWidth;
				int height = this.renderer_.FramebufferHeight;
				Rational aspectRatio = this.AspectRatio;
				int area_w=width, area_h=height;
				// Fits the largest area of the configured aspect ratio into the framebuffer and
				// centres it. Example: 1920x1200 at 16:9 gives 1200*16/9 = 2133 > 1920, so area_h
				// = 1920*9/16 = 1080 and area_y = (1200-1080)/2 = 60, leaving 60-pixel bars above
				// and below.
				if(area_w>area_h*aspectRatio.Numerator/aspectRatio.Denominator) {
					// Integer math; multiplying before dividing keeps precision, but product sizes
					// must stay within int range.
					area_w = area_h*aspectRatio.Numerator/aspectRatio.Denominator;
				} else {
					area_h = area_w*aspectRatio.Denominator/aspectRatio.Numerator;
				}
				int area_x = (width-area_w)/2;
				int area_y = (height-area_h)/2;
				if(this.inputHandler_!=null)
					this.inputHandler_.SetMouseArea(area_x, area_y, area_w, area_h);
				this.renderer_.Viewport = new Viewport(area_x, area_y, area_x+area_w, area_y+area_h);
			}
		}

		private void
		RenderBlackBars()
		{
			if(this.renderer_!=null) {
				int width = this.renderer_.Width;
				int height = this.renderer_.Height;
				Viewport viewport = this.renderer_.Viewport;
				// Draw borders if the viewport is smaller than the rendering frame.
				if(viewport.Width<width || viewport.Height<height) {
					// Set the whole frame as the new window viewport.
					this.renderer_.Viewport = new Viewport(width, height);
					// Draw after setting the window viewport - this way it is not necessary to transform the coordinates.
					if(width==viewport.Width && height!=viewport.Height) {
						RenderableRectangle top = new RenderableRectangle(0, 0, width, viewport.Top);
						RenderableRectangle bottom = new RenderableRectangle(0, viewport.Bottom, width, height);
						top.Render(this.renderer_, Color3.Black);
						bottom.Render(this.renderer_, Color3.Black);
					} else if(width!=viewport.Width && height==viewport.Height) {
						RenderableRectangle left = new RenderableRectangle(0, 0, viewport.Left, height);
						RenderableRectangle right = new RenderableRectangle(viewport.Right, 0, width, height);
						left.Render(this.renderer_, Color3.Black);
						right.Render(this.renderer_, Color3.Black);
					}
					// Restore the window viewport.
					this.renderer_.Viewport = viewport;
				}
			}
		}

		private void
		GCCollect(GCStrategies gcStrategy)
		{
			// The highest generation flag wins; with no generation flag a full collection runs.
			if((gcStrategy & GCStrategies.OldestGeneration2)!=0)
				System.GC.Collect(2);
			else if((gcStrategy & GCStrategies.OldestGeneration1)!=0)
				System.GC.Collect(1);
			else if((gcStrategy & GCStrategies.OldestGeneration0)!=0)
				System.GC.Collect(0);
			else
				System.GC.Collect();
			if((gcStrategy & GCStrategies.WaitForPendingFinalizers)!=0)
				System.GC.WaitForPendingFinalizers();
		}

		private void
		DrawDebugString()
		{
			// Called every frame; Flush gives this frame's debug text, so it appears for one frame
			// only unless written again.
			string debugString = Debug.Flush();
			string logString = (this.logWriter_!=null && Debug.DisplayLogs) ? this.logWriter_.Text : String.Empty;
			if(debugString.Length>0 || logString.Length>0) {
				if(this.logFont_==null) {
					// Windows NT 6 and later use Consolas, other systems use Courier New.
					bool win32nt = System.Environment.OSVersion.Platform==PlatformID.Win32NT && System.Environment.OSVersion.Version.Major>=6;
					Font.RegisterSystemFontFile(win32nt ? "consola.ttf" : "cour.ttf");
					this.logFont_ = new RenderableFont(win32nt ? "Consolas" : "Courier New", 11);
					this.logFont_.GlyphOrigin = GlyphOrigin.Ascender;
					this.logFont_.FontEffects = FontEffects.Shadow;
					this.logFont_.ShadowOffsetX = 1;
					this.logFont_.ShadowOffsetY = 1;
				}
				this.logFont_.Type(debugString, 0, 0, Color3.White);
				if(logString.Length>0) {
					int height = this.logFont_.GetTextHeight(logString);
					// A trailing newline would count as an extra empty line, so its height is
					// taken off to keep the last log line on the bottom edge.
					if(logString[logString.Length-1]=='\n')
						height -= this.logFont_.LineHeight;
					// Log text is anchored to the bottom of the viewport; debug text is drawn at
					// the top-left corner.
					this.logFont_.Type(logString, 0, this.renderer_.Viewport.Height-1-height, Color3.White);
				}
			}
		}

		/// <summary>
		/// Represents a game video and screenshot writer
		/// </summary>
		public sealed class GameVideoAndScreenshotWriter: IDisposable
		{
			private bool disposed_ = false;
			private string screenshotPath_ = null;
			private float screenshotQuality_;
			private object videoFrameLocker_ = new object();
			private EventWaitHandle videoWaitHandle_ = null;
			private Thread videoThread_ = null;
			private Image videoFrame_ = null;
			private int videoFrameCount_ = 0;
			private double videoFrameRate_ = 0.0;
			private Timer videoTimer_ = null;
			private long videoTime_ = 0;


			internal
			GameVideoAndScreenshotWriter()
			{
			}

			/// <summary>
			/// Releases all resources used by the <see cref="GameVideoAndScreenshotWriter"/>.
			/// </summary>
			public void
			Dispose()
			{
				this.Dispose(true);
			}
			private void
			Dispose(bool disposing)
			{
				if(disposing) {
					this.StopGrabbingVideo();
					this.screenshotPath_ = null;
					this.videoWaitHandle_ = null;
					this.videoThread_ = null;
					this.videoFrameLocker_ = null;
					this.videoFrame_ = null;
					this.videoTimer_ = null;
				}
				this.disposed_ = true;
			}

			/// <summary>
			/// Gets a value indicating whether the object is disposed.
			/// </summary>
			/// <value>
			/// <b>true</b> if the object is disposed, <b>false</b> otherwise.
			/// </value>
			[Browsable(false)]
			public bool
			IsDisposed
			{
				get
				{
					return this.disposed_;
				}
			}

			/// <summary>
			/// Gets a value indicating whether a video is currently grabbed.
			/// </summary>
			/// <value>
			/// <b>true</b> if a video is currently grabbed, <b>false</b> otherwise.
			/// </value>
			[Browsable(false)]
			public bool 
			GrabbingVideo
			{
				get
				{
					return this.videoThread_!=null;
				}
			}

			/// <summary>
			/// Makes a screenshot.
			/// </summary>
			/// <param name="path">The path of the screenshot file.</param>
			public void
			MakeScreenshot(string path, float quality)
			{
				this.screenshotPath_ = path;
				this.screenshotQuality_ = quality;
			}

			/// <summary>
			/// Starts grabbing a video from the current framebuffer.
			/// </summary>
			/// <param name="path">The path of the video file.</param>
			/// <param name="frameWidth">The width of the video frame.</param>
			/// <param name="frameHeight">The height of the video frame.</param>
			/// <param name="pixelAspectRatio">The pixel aspect ratio.</param>
			/// <param name="frameRate">The number of frames per second.</param>
			public void
			StartGrabbingVideo(string path, int frameWidth, int frameHeight, double pixelAspectRatio, double frameRate, float quality)
			{
				// A second start while recording is ignored; the existing recording keeps its path
				// and settings.
				if(this.videoThread_==null) {
					this.videoWaitHandle_ = new AutoResetEvent(false);
					this.videoThread_ = new Thread(() => this.EncodeVideo(path, frameWidth, frameHeight, pixelAspectRatio, frameRate, quality));
					this.videoThread_.Name = "Video Encoder";
					this.videoThread_.Start();
					// The thread is already running here; it only waits on the handle and reads
					// the frame, so setting rate and timer after Start leaves it unaffected, while
					// ProcessCurrentFrame only records once videoTimer_ is set.
					this.videoFrameRate_ = frameRate;
					this.videoTimer_ = new Timer();
					// videoTime_ of 0 makes the first painted frame due at once.
					this.videoTime_ = 0;
				}
			}

			/// <summary>
			/// Stops grabbing a video from the current framebuffer.
			/// </summary>
			public void
			StopGrabbingVideo()
			{
				if(this.videoThread_!=null) {
					// The frame is cleared under the lock before the handle is set, so the encoder
					// thread sees a null frame and exits instead of encoding again.
					lock(this.videoFrameLocker_) {
						if(this.videoFrame_!=null) {
							this.videoFrame_.Dispose();
							this.videoFrame_ = null;
						}
						this.videoFrameCount_ = 0;
					}
					this.videoWaitHandle_.Set();
					// Blocks until the encoder finishes and closes the file; the handle is closed
					// only after this, so the encoder never waits on a closed handle.
					this.videoThread_.Join();
					this.videoThread_ = null;
					this.videoWaitHandle_.Close();
					this.videoWaitHandle_ = null;
					this.videoFrameRate_ = 0.0;
					this.videoTimer_ = null;
					this.videoTime_ = 0;
				}
			}

			internal void
			ProcessCurrentFrame(Renderer renderer)
			{
				int videoFrameCount = 0;
				if(this.videoThread_!=null && this.videoTimer_!=null) {
					long videoSystemTime = this.videoTimer_.GetTimeInMilliseconds();
					// Catch-up loop: each frame interval already elapsed advances the next due
					// time, so a slow frame is counted several times and the encoder repeats the
					// same image to keep video time in step. At 30 fps the step is
					// (long)(0.5+1000/30) = 33 ms; if 100 ms passed since the last due time, the
					// count becomes 4 (0, 33, 66, 99 all due).
					while(videoSystemTime>=this.videoTime_) {
						// Rounded to whole milliseconds, so the step is 33 ms rather than 33.33 ms
						// at 30 fps and recorded timing drifts slightly against wall time over
						// long captures.
						this.videoTime_ += (long)(0.5+1000.0/this.videoFrameRate_);
						++videoFrameCount;
					}
				}
				if(this.screenshotPath_!=null || videoFrameCount>0) {
					Image frame = new Image(renderer.FramebufferWidth, renderer.FramebufferHeight, PixelFormat.Argb);
					renderer.CopyColorTo(frame, 0, 0);
					if(this.screenshotPath_!=null) {
						// When the same frame also goes to the video encoder, the screenshot
						// thread gets its own clone, because both the screenshot writer and the
						// video path dispose the image they receive.
						GameVideoAndScreenshotWriter.SaveScreenshot(videoFrameCount>0 ? frame.Clone() : frame, this.screenshotPath_, this.screenshotQuality_);
						this.screenshotPath_ = null;
					}
					if(videoFrameCount>0) {
						// The encoder thread reads videoFrame_ and videoFrameCount_ under this
						// lock; swapping them together keeps it from encoding a disposed frame or
						// pairing a new frame with an old count.
						lock(this.videoFrameLocker_) {
							// A frame the encoder has not consumed yet is dropped and replaced;
							// only the latest frame is kept, with the latest repeat count.
							if(this.videoFrame_!=null) {
								this.videoFrame_.Dispose();
								this.videoFrame_ = null;
							}
							this.videoFrame_ = frame;
							this.videoFrameCount_ = videoFrameCount;
						}
						// Wakes the encoder thread; AutoResetEvent releases one wait per Set, so
						// several Sets before the encoder wakes collapse into one pass.
						this.videoWaitHandle_.Set();
					}
				}
			}

			private static void
			SaveScreenshot(Image image, string path, float quality)
			{
				// The screenshot is encoded and written on its own thread so the frame loop does
				// not wait on file I/O; WriteImage disposes the image when done.
				Thread thread = new Thread(() => GameVideoAndScreenshotWriter.WriteImage(image, path, quality));
				thread.Start();
			}

			private static void
			WriteImage(Image image, string path, float quality)
			{
				try {
					// Any failure is only written to the error console; the image is disposed in
					// every case.
					image.Save(path, ImageFormat.Undetermined, quality);
				} catch(Exception e) {
					Console.Error.WriteLine(e.Message);
				} finally {
					image.Dispose();
				}
			}

			private void
			EncodeVideo(string path, int frameWidth, int frameHeight, double pixelAspectRatio, double frameRate, float quality)
			{
				// Encoder errors end the recording thread quietly, with the message on the error
				// console; GrabbingVideo stays true until StopGrabbingVideo is called.
				try {
					using(VideoEncoder encoder = new VideoEncoder(path, frameWidth, frameHeight, pixelAspectRatio, frameRate, quality)) {
						while(true) {
							// Woken either by a new frame or by StopGrabbingVideo; a null frame
							// after waking is the stop signal.
							this.videoWaitHandle_.WaitOne();
							lock(this.videoFrameLocker_) {
								// StopGrabbingVideo clears the frame before setting the handle, so
								// null here means stop and ends the loop, which disposes the
								// encoder through the using block.
								if(this.videoFrame_==null)
									break;
								// Each frame is encoded videoFrameCount_ times so the video holds
								// one frame per elapsed interval even when the game renders slower
								// than the video frame rate.
								for(int i=0; i<this.videoFrameCount_; i++)
									encoder.EncodeFrame(this.videoFrame_);
							}
						}
					}
				} catch(Exception e) {
					Console.Error.WriteLine(e.Message);
				}
			}
		}
	}
}

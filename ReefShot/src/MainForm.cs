// $Id$
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Engine.FileSystem;
using Engine.Framework;

namespace ReefShot
{
	/// <summary>
	/// The main window. It mounts the game archive, creates the game on its window handle and
	/// updates and paints it on each <see cref="Program.Idle"/> turn; it closes when the game has
	/// finished.
	/// </summary>
	public class MainForm : Form
	{
		ReefShotGame game_;
		VirtualFileSystem archive_;
		bool demoMode_;
		bool fullscreen_;
		bool deactivated_;
		bool minimized_;
		bool suspended_;

		public MainForm()
		{
			BackColor = Color.Black;
			KeyPreview = true;

			// The full game archive wins over the demo archive; without either the loose files
			// of the working folder are used.
			string archivePath = null;
			if( File.Exists( Program.GameArchiveFileName ) )
			{
				archivePath = Program.GameArchiveFileName;
			}
			else if( File.Exists( Program.DemoArchiveFileName ) )
			{
				archivePath = Program.DemoArchiveFileName;
				demoMode_ = true;
			}
			if( archivePath != null )
			{
				// An archive holds the built assets, so nothing is built at run time.
				archive_ = new DpkFileSystem( "dpk", archivePath, FileAccess.Read );
				archive_.MakeDefault();
				Project.RetailMode = true;
			}

			if( !String.IsNullOrEmpty( ReefShotOptions.Instance.LanguageCode ) )
			{
				Project.LanguageCode = ReefShotOptions.Instance.LanguageCode;
			}
			ReefShotOptions.Instance.PropertyChanged += HandleOptionsPropertyChanged;
			Program.Idle += HandleIdle;
		}

		/// <summary>
		/// Gets or sets whether the window covers the whole screen, in the display mode and with
		/// the gamma of the options.
		/// </summary>
		[Browsable( false )]
		public bool Fullscreen
		{
			get { return fullscreen_; }
			set
			{
				if( fullscreen_ != value )
				{
					fullscreen_ = value;
					if( fullscreen_ )
					{
						FormBorderStyle = FormBorderStyle.None;
						ApplyDisplayMode();
						Win32.SetGammaRamp( ReefShotOptions.Instance.GammaCorrection );
					}
					else
					{
						RestoreDisplay();
						FormBorderStyle = FormBorderStyle.Sizable;
						FitToScreen();
					}
				}
			}
		}

		/// <summary>
		/// Makes the window as large as the working area of its screen.
		/// </summary>
		public void FitToScreen()
		{
			WindowState = FormWindowState.Normal;
			StartPosition = FormStartPosition.Manual;
			Bounds = Screen.FromControl( this ).WorkingArea;
		}

		void ApplyDisplayMode()
		{
			Size size = ReefShotOptions.Instance.ScreenSize;
			if( size.IsEmpty || !Win32.SetDisplayMode( size ) )
			{
				Win32.SetDefaultDisplayMode();
			}
			StartPosition = FormStartPosition.Manual;
			Bounds = Screen.FromControl( this ).Bounds;
		}

		static void RestoreDisplay()
		{
			Win32.SetDefaultGammaRamp();
			Win32.SetDefaultDisplayMode();
		}

		void HandleOptionsPropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			if( fullscreen_ && e.PropertyName == "ScreenSize" )
			{
				ApplyDisplayMode();
			}
			else if( fullscreen_ && e.PropertyName == "GammaCorrection" )
			{
				Win32.SetGammaRamp( ReefShotOptions.Instance.GammaCorrection );
			}
		}

		void HandleIdle( object sender, EventArgs e )
		{
			if( game_ != null && !IsDisposed )
			{
				if( !game_.IsFinished )
				{
					game_.Update();
					game_.Paint();
				}
				if( game_.IsFinished )
				{
					Close();
				}
			}
		}

		/// <summary>
		/// Updates the game's suspension from the window's state: suspended while minimized or
		/// in the background.
		/// </summary>
		void UpdateSuspension()
		{
			bool suspend = deactivated_ || minimized_;
			if( game_ != null && suspend != suspended_ )
			{
				suspended_ = suspend;
				if( suspended_ )
				{
					game_.Suspend();
				}
				else
				{
					game_.Resume();
				}
			}
		}

		/// <override></override>
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			game_ = new ReefShotGame( Handle, ReefShotOptions.Instance, demoMode_ );
			// The game owns the archive from now on and disposes it.
			game_.Archive = archive_;
			game_.RaiseLoadEvent();
		}

		/// <override></override>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );
			minimized_ = WindowState == FormWindowState.Minimized;
			if( game_ != null && !minimized_ )
			{
				game_.Reshape();
			}
			UpdateSuspension();
		}

		/// <override></override>
		protected override void OnActivated( EventArgs e )
		{
			base.OnActivated( e );
			deactivated_ = false;
			UpdateSuspension();
		}

		/// <override></override>
		protected override void OnDeactivate( EventArgs e )
		{
			base.OnDeactivate( e );
			deactivated_ = true;
			UpdateSuspension();
		}

		/// <override></override>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			// Debug keys are pressed with Control, so they do not clash with the game's bindings.
			if( e.Control && Debug.HandleDebugKeys( e.KeyCode.ToString() ) )
			{
				e.Handled = true;
			}
		}

		/// <override></override>
		protected override void OnKeyPress( KeyPressEventArgs e )
		{
			base.OnKeyPress( e );
			if( game_ != null )
			{
				game_.RaiseCharacterInputEvent( new CharacterInputEventArgs( e.KeyChar ) );
			}
		}

		/// <override></override>
		protected override void OnFormClosed( FormClosedEventArgs e )
		{
			Program.Idle -= HandleIdle;
			ReefShotOptions.Instance.PropertyChanged -= HandleOptionsPropertyChanged;
			if( game_ != null )
			{
				game_.Dispose();
				game_ = null;
			}
			else if( archive_ != null )
			{
				archive_.Dispose();
			}
			archive_ = null;
			if( fullscreen_ )
			{
				RestoreDisplay();
			}
			base.OnFormClosed( e );
		}
	}
}

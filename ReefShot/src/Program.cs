// $Id$
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Engine;
using Engine.Framework;
using Engine.Video;

namespace ReefShot
{
	/// <summary>
	/// The main program.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Raised on each idle turn by whichever message loop Main picks below.
		/// </summary>
		public static event EventHandler Idle;

		static MainForm mainForm_;
		static string browseOnEnd_;

		public static MainForm MainForm
		{
			get { return mainForm_; }
		}

		public static string CompanyName
		{
			get
			{
				// The name is fixed in code and never read from settings.
				return "RendaTo";
			}
		}

		public static string Name
		{
			get { return "Reef Shot"; }
		}

		public static string ShortName
		{
			get { return "ReefShot"; }
		}

		public static string GameArchiveFileName
		{
			get { return "game.dpk"; }
		}

		public static string DemoArchiveFileName
		{
			get { return "demo.dpk"; }
		}

		public static string BrowseOnEnd
		{
			get { return browseOnEnd_; }
			set { browseOnEnd_ = value; }
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main( string[] args )
		{
			// Prevent multiple instances
			if( Process.GetProcessesByName( Process.GetCurrentProcess().ProcessName ).Length > 1 )
			{
				return;
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault( false );

			// Create default main form
			mainForm_ = new MainForm();
			mainForm_.Text = Name;
			mainForm_.Icon = new System.Drawing.Icon( mainForm_.GetType(), ShortName + ".ico" );

			// Apply display settings
			if( CommandLine.Contains( "size" ) )
			{
				// An explicit size wins over the windowed and fullscreen options; the window sits
				// near the top-left corner.
				mainForm_.Location = new System.Drawing.Point( 8, 8 );
				mainForm_.ClientSize = CommandLine.GetValue<System.Drawing.Size>( "size" );
			}
			else if( CommandLine.Contains( "windowed" ) )
			{
				mainForm_.FitToScreen();
			}
			else
			{
				mainForm_.Fullscreen = true;
			}

			// Configure video codec
			if( CommandLine.Contains( "codec" ) )
			{
				string codec = CommandLine.GetValue<string>( "codec" );
				// A codec value of null means the option was given with no value, so the codec
				// dialog is shown instead.
				if( codec != null )
				{
					VideoEncoder.Codec = codec;
				}
				else
				{
					VideoEncoder.ConfigureCodec( mainForm_.Handle );
				}
			}

			if( Type.GetType( "Mono.Runtime" ) != null )
			{
				// Mono for Windows: Application.Idle event is not fired when mouse cursor
				// is moved outside the application window and the application terminates
				// after C# doesn't check for Windows messages since event loop is only
				// executed while idle.
				mainForm_.Show();
				while( !mainForm_.IsDisposed )
				{
					if( Idle != null )
					{
						Idle( null, EventArgs.Empty );
					}
					Application.DoEvents();
				}
			}
			else
			{
				// Forwarded so subscribers only depend on Program.Idle, not on the runtime in use.
				Application.Idle += delegate( object sender, EventArgs e )
				{
					if( Idle != null )
					{
						Idle( sender, e );
					}
				};
				Application.Run( mainForm_ );
			}

			// Browse URL (for ingame logo clicking):
			// The game does not contain any URL itself, but is provided with a URL
			// using the appropriate channel like the command line. Clicking the
			// ingame logo widget may open the corresponding channel URL.
			// Note: Don't use explicit web browsers, because the user may not
			// use the particular web browser
			if( !String.IsNullOrEmpty( browseOnEnd_ ) )
			{
				try
				{
					Uri uri;
					// Only absolute http and https addresses are passed on, so no other scheme or
					// local path is ever started.
					if( Uri.TryCreate( browseOnEnd_, UriKind.Absolute, out uri ) &&
						( uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps ) )
					{
						using( Process p = new Process() )
						{
							p.StartInfo.FileName = "rundll32";
							p.StartInfo.Arguments = "url.dll,FileProtocolHandler " + uri.AbsoluteUri;
							p.StartInfo.UseShellExecute = false;
							p.Start();
						}
					}
				}
				catch( Exception )
				{
				}
			}
		}
	}
}

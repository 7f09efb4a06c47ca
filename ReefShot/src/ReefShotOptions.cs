// $Id$
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Engine.Framework;

namespace ReefShot
{
	/// <summary>
	/// The player's options, stored per user in the application data folder
	/// (<see cref="Program.CompanyName"/>\<see cref="Program.ShortName"/>\options.config).
	/// </summary>
	public class ReefShotOptions : GameOptions
	{
		static ReefShotOptions instance_;

		Size screenSize_ = Size.Empty;
		AntialiasingMode antialiasingMode_ = AntialiasingMode.None;
		float gammaCorrection_ = 1.0f;
		bool causticsVisible_ = true;
		bool planktonVisible_ = true;
		float rotationSpeedFactor_ = 1.0f;
		bool yAxisInversion_;
		string languageCode_;

		/// <summary>
		/// Gets the options of the player, loaded on first use; defaults when there is no file or
		/// it cannot be read.
		/// </summary>
		public static ReefShotOptions Instance
		{
			get
			{
				if( instance_ == null )
				{
					instance_ = new ReefShotOptions();
					try
					{
						if( File.Exists( FilePath ) )
						{
							instance_.ReadXml( "file://" + FilePath );
						}
					}
					catch( SystemException e )
					{
						Console.Error.WriteLine( e.Message );
					}
					instance_.RaiseLoadEvent();
				}
				return instance_;
			}
		}

		static string FilePath
		{
			get
			{
				return Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ),
					Path.Combine( Program.CompanyName, Path.Combine( Program.ShortName, "options.config" ) ) );
			}
		}

		/// <summary>
		/// Deletes the stored options; the options in memory stay as they are.
		/// </summary>
		public static void Delete()
		{
			if( File.Exists( FilePath ) )
			{
				File.Delete( FilePath );
			}
		}

		/// <summary>
		/// Writes the options to the per-user file.
		/// </summary>
		public void Save()
		{
			Directory.CreateDirectory( Path.GetDirectoryName( FilePath ) );
			WriteXml( "file://" + FilePath );
		}

		/// <summary>
		/// Gets or sets the fullscreen display mode; <see cref="Size.Empty"/> keeps the desktop's.
		/// </summary>
		[Category( "Graphics" )]
		public Size ScreenSize
		{
			get { return screenSize_; }
			set
			{
				screenSize_ = value;
				SetValue( "ScreenSize", screenSize_ );
				RaisePropertyChangedEvent( "ScreenSize" );
			}
		}

		[Category( "Graphics" )]
		public AntialiasingMode AntialiasingMode
		{
			get { return antialiasingMode_; }
			set
			{
				antialiasingMode_ = value;
				SetValue( "AntialiasingMode", antialiasingMode_ );
				RaisePropertyChangedEvent( "AntialiasingMode" );
			}
		}

		[Category( "Graphics" )]
		public float GammaCorrection
		{
			get { return gammaCorrection_; }
			set
			{
				gammaCorrection_ = value;
				SetValue( "GammaCorrection", gammaCorrection_ );
				RaisePropertyChangedEvent( "GammaCorrection" );
			}
		}

		[Category( "Graphics" )]
		public bool CausticsVisible
		{
			get { return causticsVisible_; }
			set
			{
				causticsVisible_ = value;
				SetValue( "CausticsVisible", causticsVisible_ );
				RaisePropertyChangedEvent( "CausticsVisible" );
			}
		}

		[Category( "Graphics" )]
		public bool PlanktonVisible
		{
			get { return planktonVisible_; }
			set
			{
				planktonVisible_ = value;
				SetValue( "PlanktonVisible", planktonVisible_ );
				RaisePropertyChangedEvent( "PlanktonVisible" );
			}
		}

		[Category( "Gameplay" )]
		public float RotationSpeedFactor
		{
			get { return rotationSpeedFactor_; }
			set
			{
				rotationSpeedFactor_ = value;
				SetValue( "RotationSpeedFactor", rotationSpeedFactor_ );
				RaisePropertyChangedEvent( "RotationSpeedFactor" );
			}
		}

		[Category( "Gameplay" )]
		public bool YAxisInversion
		{
			get { return yAxisInversion_; }
			set
			{
				yAxisInversion_ = value;
				SetValue( "YAxisInversion", yAxisInversion_ );
				RaisePropertyChangedEvent( "YAxisInversion" );
			}
		}

		/// <summary>
		/// Gets or sets the language; null keeps the project's.
		/// </summary>
		[Category( "Gameplay" )]
		public string LanguageCode
		{
			get { return languageCode_; }
			set
			{
				languageCode_ = value;
				SetValue( "LanguageCode", languageCode_ );
				RaisePropertyChangedEvent( "LanguageCode" );
			}
		}

		/// <override></override>
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			screenSize_ = GetValueOrDefault( "ScreenSize", screenSize_ );
			antialiasingMode_ = GetValueOrDefault( "AntialiasingMode", antialiasingMode_ );
			gammaCorrection_ = GetValueOrDefault( "GammaCorrection", gammaCorrection_ );
			causticsVisible_ = GetValueOrDefault( "CausticsVisible", causticsVisible_ );
			planktonVisible_ = GetValueOrDefault( "PlanktonVisible", planktonVisible_ );
			rotationSpeedFactor_ = GetValueOrDefault( "RotationSpeedFactor", rotationSpeedFactor_ );
			yAxisInversion_ = GetValueOrDefault( "YAxisInversion", yAxisInversion_ );
			languageCode_ = GetValueOrDefault( "LanguageCode", languageCode_ );
		}
	}
}

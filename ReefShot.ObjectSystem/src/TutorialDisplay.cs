using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using Engine;
using Engine.Audio;
using Engine.Framework;
using Engine.Graphics;
using Engine.Imaging;
using Engine.ObjectSystem;
using Engine.Math;
using ReefShot.ObjectSystem.ScreenEffects;

namespace ReefShot.ObjectSystem
{
	/// <summary>
	/// Rendert predefinierte Bilder auf dem Bildschirm.
	/// </summary>
	[GameWorldComponent]
	public class TutorialDisplay : Engine.ObjectSystem.Component
	{
		private const float textFontSize_ = 20;
		private static readonly string textFontPath_ = "fonts\\CPMono_v07_Plain_0.otf";
		private static readonly Vector2 informationFrame_ = new Vector2( 30, 18 );
		private static readonly Color4 informationColor_ = Color4.White;

		private RenderableFont textFont_;
		private Material material_;
		private LayeredGeometry geometry_;

		#region Serialized

		private string imagePath_ = "interface\\tutorial.psd";

		#endregion
		#region Transient

		private List<IScreenEffect> effects_ = new List<IScreenEffect>();

		#endregion

		/// <summary>
		/// Initialisiert die Komponente.
		/// </summary>
		public TutorialDisplay()
		{
			// Create font
			textFont_ = new RenderableFont( textFontPath_, textFontSize_ );
			textFont_.CoordSystem = FontCoordSystem.PixelsPerUnitReciprocal;
		}

		/// <summary>
		/// Gibt die von der verwendeten Ressourcen frei.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( geometry_ != null )
				{
					geometry_.Dispose();
					geometry_ = null;
				}

				if ( material_ != null )
				{
					material_.Dispose();
					material_ = null;
				}

				if ( textFont_ != null )
				{
					textFont_.Dispose();
					textFont_ = null;
				}
			}

			base.Dispose( disposing );
		}
		#region Properties

		/// <summary>
		/// Gets or sets the path of the displayed image file.
		/// </summary>
		[Editor( "Gde.Controls.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", typeof( UITypeEditor ) )]
		[DisplayName( "Image" )]
		[Category( "Display" )]
		[Engine.FileSystem.ImagePath]
		public string ImagePath
		{
			get { return imagePath_; }
			set
			{
				if ( imagePath_ != value )
				{
					imagePath_ = value;
					this.Load();
				}
			}
		}

		/// <summary>
		/// Zeigt an, ob aktuell eine Textoverlay angezeigt wird.
		/// </summary>
		[Browsable( false )]
		[NonSerializable]
		public bool InformationVisible
		{
			get
			{
				foreach ( IScreenEffect effect in effects_ )
					if ( effect is InformationEffect )
						return true;

				return false;
			}
		}

		/// <summary>
		/// Gibt den aktuellen Textoverlay-Effekt zurück, sofern vorhanden.
		/// </summary>
		[Browsable( false )]
		[NonSerializable]
		public InformationEffect InformationEffect
		{
			get
			{
				foreach ( IScreenEffect effect in effects_ )
					if ( effect is InformationEffect )
						return (InformationEffect)effect;

				return null;
			}
		}
		#endregion
		#region Methods

		/// <summary>
		/// Entfernt den Textoverlay wieder.
		/// </summary>
		public void ClearInformation()
		{
			DisplayInformation( null, null );
		}

		/// <summary>
		/// Zeigt einen Textoverlay auf dem Bildschirm an.
		/// </summary>
		public void DisplayInformation( string textId )
		{
			DisplayInformation( textId, (string[])null );
		}

		/// <summary>
		/// Zeigt einen Textoverlay auf dem Bildschirm an.
		/// </summary>
		public void DisplayInformation( string textId, params string[] screenNames )
		{
			// Only one information overlay exists at a time; the previous one is dropped before
			// the layers are reset, so a null or empty textId leaves nothing visible.
			InformationEffect oldEffect = this.InformationEffect;

			if ( oldEffect != null )
				effects_.Remove( oldEffect );

			if ( geometry_ != null )
			{
				// Layer 0 is always the background added first in Load; its transform is reset so
				// a stretch from an earlier call does not accumulate.
				GeometryLayer background = geometry_.Layers[ 0 ];
				background.Transformation = AffineTransform.Identity;

				for ( int i = 1; i < geometry_.Layers.Count; i++ )
					geometry_.Layers[ i ].Visible = false;

				// Each name must match a layer of the loaded image; the indexer result is used
				// without a null check.
				if ( screenNames != null )
					foreach ( string name in screenNames )
						geometry_.Layers[ name ].Visible = true;

				if ( !String.IsNullOrEmpty( textId ) )
				{
					string displayText = Project.StringTable.GetValue( textId );
					int teW, teL;
					int teX, teY;

					teW = teL = 0;
					teX = background.X + (int)informationFrame_.X;
					teY = background.Y + (int)informationFrame_.Y;

					// Suche nach Ersatz
					if ( screenNames != null && screenNames.Length > 0 && displayText.IndexOf( '{' ) >= 0 )
					{
						// Macke mir einen String, der die Wirkung eines Buchstaben im Ersatz simuliert
						int spaceWidth = textFont_.GetTextWidth( " " );
						object[] repl = new object[ screenNames.Length ];
						for ( int i = 0; i < screenNames.Length; ++i )
						{
							GeometryLayer layer = geometry_.Layers[ screenNames[ i ] ];
							int n = (int)Math.Ceiling( layer.Width / (float)spaceWidth );
							repl[ i ] = new String( ' ', n );
						}

						// Sammle die Texteile vor denen getauscht werden muss
						List<string> texts = new List<string>();
						List<int> swaps = new List<int>();
						// Collects, for every "{n}" placeholder, the text before it and the index
						// n; an empty "{}" counts as index 0, and an unclosed '{' ends the scan.
						for ( int start = 0; ; )
						{
							int posO = displayText.IndexOf( '{', start );
							if ( posO < 0 )
								break;
							int posC = displayText.IndexOf( '}', posO );
							if ( posC < 0 )
								break;
							texts.Add( displayText.Substring( 0, posO ) );
							// A non-numeric placeholder makes int.Parse throw here.
							swaps.Add( posC - posO > 1 ? int.Parse( displayText.Substring( posO + 1, posC - posO - 1 ) ) : 0 );
							start = posC;
						}

						// Text ohne Ersätze
						displayText = String.Format( displayText, repl );

						// Werte zur Ausrichtung
						teL = textFont_.GetTextWidth( displayText );
						// The text is centred horizontally across the whole geometry, not inside
						// the background.
						teX = (geometry_.Width - teL) / 2;

						// Teiltexte positionieren
						for ( int i = 0; i < texts.Count; ++i )
						{
							// Berechne Position
							texts[ i ] = String.Format( texts[ i ], repl );
							int translate = textFont_.GetTextWidth( texts[i] );

							// Tausche (im Prinzip ja bloß nochmal verschieben, lol)
							var layerRepl = geometry_.Layers[ screenNames[ swaps[ i ] ] ];
							// The layer starts where its placeholder starts and is centred
							// vertically on the background.
							layerRepl.SetLocation( teX + translate, background.Y + (background.Height - layerRepl.Height) / 2 );
						}
					}
					else
					{
						teL = textFont_.GetTextWidth( displayText );
						teX = (geometry_.Width - teL) / 2;
					}

					// The frame margin is added on both sides, e.g. text 200 px wide gives 200 + 2
					// * 30 = 260.
					teW = teL + 2 * (int)informationFrame_.X;

					// Moves the background to x = 0, stretches it to the frame width, then centres
					// it; e.g. a 100 px background for 260 px scales by 2.6 and moves by (W - 260)
					// / 2.
					background.Transformation = AffineTransform.Concat(
						AffineTransform.Translation( -background.X, 0, 0 ),
						AffineTransform.Scaling( (float)teW / (float)background.Width, 1, 1 ),
						AffineTransform.Translation( ( geometry_.Width - teW ) / 2, 0, 0 )
					);

					effects_.Add( new InformationEffect( teX, teY, textFont_, displayText, informationColor_ ) );
				}
			}
		}
		#endregion

		/// <summary>
		/// Wird aufgerufen wenn das <see cref="T:Engine.ObjectSystem.Component"/> geladen wird.
		/// </summary>
		// Overridden from Component
		protected override void OnLoad( LoadEventArgs e )
		{
			base.OnLoad( e );

			// The image is not loaded in design mode; there geometry_ stays null and
			// DisplayInformation only removes the old overlay.
			if ( !e.DesignMode )
				this.Load();
		}

		/// <summary>
		/// Wird aufgerufen wenn die Komponente gestartet wird.
		/// </summary>
		// Overridden from Component
		protected override void OnStart( EventArgs e )
		{
			// Mitmachen
			base.OnStart( e );

			// Teilnehmen?
			LevelManager manager = GameWorld.Components.OfType<LevelManager>();
			if ( manager != null )
			{
				// Any level end, success or failure, removes the overlay.
				manager.LevelSucceeded += delegate( object a, EventArgs b ) { ClearInformation(); };
				manager.LevelFailed += delegate( object a, EventArgs b ) { ClearInformation(); };
			}
		}

		/// <summary>
		/// Aktualisiert die Komponente.
		/// </summary>
		protected override void OnUpdate( Engine.Framework.UpdateEventArgs e )
		{
			// Call base.Update
			base.OnUpdate( e );

			// Mach dein Ding
			bool effectFinished = false;
			foreach ( IScreenEffect effect in effects_ )
			{
				effect.Update( e.Time, e.TimeStep );
				if ( effect.Finished )
					effectFinished = true;
			}

			// Fertige räumen
			if ( effectFinished )
			{
				// Finished effects are removed from a copy because removing from effects_ while
				// iterating it would throw.
				IScreenEffect[] effects = effects_.ToArray();
				foreach ( IScreenEffect effect in effects )
					if ( effect.Finished )
						effects_.Remove( effect );
			}
		}

		/// <summary>
		/// Rendert die Komponente auf der mitgegebenen Ebene.
		/// </summary>
		protected override void OnRenderLayer( RenderEventArgs e )
		{
			// Call base implementation
			base.OnRenderLayer( e );

			// Work being done on Interface-Layer
			if ( e.Layer == RenderLayers.GUI )
			{
				// Draw information background if visible
				if ( geometry_ != null && this.InformationVisible )
				{
					e.Renderer.DrawGeometry( geometry_, AffineTransform.Identity, geometry_.ProjectionMatrix, material_, null, false, DepthMask.Default );
				}

				// Draw applicable screen effects
				foreach ( IScreenEffect effect in effects_ )
					effect.Render( e.Renderer, e.Camera );
			}
		}

		/// <summary>
		/// Lädt die Textur einer neuen Anzeige.
		/// </summary>
		private void Load()
		{
			if ( geometry_ != null )
			{
				geometry_.Dispose();
				geometry_ = null;
			}

			if ( material_ != null )
			{
				material_.Dispose();
				material_ = null;
			}

			LayeredImage layers = null, processed = null;
			TextureImage atlasImage = null;

			// Nothing is loaded without a path or an active renderer; I/O errors are only logged
			// and leave the display without geometry.
			if ( !String.IsNullOrEmpty( imagePath_ ) && Renderer.Current != null ) {
				try {
					layers = LayeredImage.Load( imagePath_ );
					layers.ConvertTo( PixelFormat.B8G8R8A8 );

					// A clone is packed into the texture while the unchanged layers are also
					// passed to Apply, so both forms are needed.
					processed = layers.Clone();
					atlasImage = TextureAtlas.FromLayeredImage( processed, true, 1, PixelFormat.B8G8R8A8 );
				}
				catch ( System.IO.IOException ex ) {
					Console.Error.WriteLine( ex.Message );
				}
			}

			if ( atlasImage != null )
			{
				Map colorMap = new Map( String.Format( "TutorialDisplay.Map \"{0}\"", imagePath_ ), AccessMode.ReadOnly,
										atlasImage
				);
				colorMap.WrapU = WrapMode.Clamp;
				colorMap.WrapV = WrapMode.Clamp;
				colorMap.WrapW = WrapMode.Clamp;

				material_ = new Material( "TutorialDisplay.Material" );
				material_.DiffuseColor = Color3.White;
				material_.ColorMap = colorMap;
				material_.BlendMode = BlendMode.AlphaBlend;
				material_.AlphaThreshold = 0.01f;

				geometry_ = new LayeredGeometry( String.Format( "TutorialDisplay.Geometry \"{0}\"", imagePath_ ) );
				
				GeometryLayer background = new GeometryLayer( "Background" );
				geometry_.Layers.Add( background );
				
				// The added "Background" layer is filled first and so stays at index 0, which
				// DisplayInformation relies on.
				geometry_.Apply( layers, processed, true );

				// All layers except the background start hidden until named in DisplayInformation.
				for ( int i = 1; i < geometry_.Layers.Count; i++ )
					geometry_.Layers[ i ].Visible = false;
			}

			// The temporary images are released once the map and geometry are built from them.
			if ( atlasImage != null )
				atlasImage.Dispose();
			if ( processed != null )
				processed.Dispose();
			if ( layers != null )
				layers.Dispose();
		}
	}
}

// $Id$
using System.Security.Cryptography;
using Engine;
using Engine.Framework;
using Engine.Graphics;
using Engine.Input;
using Engine.Math;
using Engine.UserInterface;

namespace ReefShot
{
	public class Intro : Page
	{
		/// <summary>
		/// The 19.4 seconds are split evenly among all layers after the first, and once they have
		/// passed OnUpdate skips to the title page.
		/// </summary>
		const float duration_ = 19.4f;
		const float fadeTime_ = 0.5f;

		public Intro()
		{
			LoadLayeredImage( "interface\\intro.psd" );
			// Layer 0 stays visible as the backdrop, while every later layer starts hidden until
			// OnUpdate fades it in.
			for( int i=1; i<Geometry.Layers.Count; i++ )
			{
				Geometry.Layers[i].Visible = false;
			}
		}

		/// <override></override>
		protected override void OnUpdate(UpdateEventArgs e)
		{
			base.OnUpdate(e);

			if( e.Time < duration_ )
			{
				if( Geometry.Layers.Count > 1 )
				{
					int groups = Geometry.Layers.Count - 1;
					float timePerGroup = duration_ / groups;
					// With 5 layers there are 4 groups of 4.85 seconds, so at 10 seconds group is
					// 2 and timeInGroup is 0.3; the clamp keeps group within 0..groups-1.
					int group = Functions.Clamp( (int)(e.Time / timePerGroup), 0, groups-1 );
					float timeInGroup = e.Time - timePerGroup * group;

					// The first group only fades layer 1 in from nothing, while each later group
					// cross-fades layer group out and layer group+1 in over the first 0.5 seconds.
					if( group == 0 )
					{
						for( int i=1; i<Geometry.Layers.Count; i++ )
						{
							Geometry.Layers[i].Visible = i == group + 1;
						}
						Geometry.Layers[group + 1].Opacity = Functions.Clamp( timeInGroup /
							fadeTime_, 0.0f, 1.0f );
					}
					else
					{
						for( int i=1; i<Geometry.Layers.Count; i++ )
						{
							Geometry.Layers[i].Visible = i == group || i == group + 1;
						}
						float opacity = Functions.Clamp( timeInGroup / fadeTime_, 0.0f, 1.0f );
						Geometry.Layers[group].Opacity = 1.0f - opacity;
						Geometry.Layers[group + 1].Opacity = opacity;
					}
				}
			}
			else
			{
				Skip();
			}
		}

		/// <override></override>
		protected override void OnKeyReleased( KeyEventArgs e )
		{
			base.OnKeyReleased( e );

			if( e.KeyCode == KeyCode.Escape || e.KeyCode == KeyCode.Space ||
				e.KeyCode == KeyCode.Enter )
			{
				Skip();
			}
		}

		/// <override></override>
		protected override void OnMouseButtonReleased( MouseButtonEventArgs e )
		{
			base.OnMouseButtonReleased( e );
			Skip();
		}

		private void Skip()
		{
			// Every skip path, whether timeout, key or mouse, ends by switching the menu to the
			// title page.
			Menu.ActivePage = Menu.Pages[typeof( TitlePage )];
		}
	}
}

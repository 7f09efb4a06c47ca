/*
 * Builds a closing page from a layered image: six text labels at fixed pixel rectangles, plus a
 * buy button and a quit button whose graphics come from named layers of that image. Buying stores
 * the configured "BuyUrl" value in Program.BrowseOnEnd and then finishes the menu. The quit button
 * and the Escape key only finish the menu.
 */
using System;

using Engine.Graphics;
using Engine.Imaging;
using Engine.Framework;
using Engine.Input;
using Engine.Math;
using Engine.UserInterface;

namespace ReefShot
{
	public class DemoEndPage : Page
	{
		public DemoEndPage()
		{
			// The layered image has to be loaded first, because the buttons below look up their
			// normal and hover graphics in this.Geometry.Layers by name.
			this.LoadLayeredImage(imagePath_);

			// Rectangles are given as x, y, width, height in pixels. The caption and the fifth
			// label use the larger 48-point font and the caption colour, and the other four use
			// labelColor_.
			Label label = new Label("demo_end_caption", 140, 200, 520, 310);
			label.SetTextColor(captionColor_);
			label.TextAlignment = TextAlignment.TopLeft;
			label.Font = new RenderableFont("fonts\\Not Just Groovy.ttf", 48.0f);
			this.Widgets.Add(label);

			label = new Label("demo_end_text1", 154, 542, 550, 68);
			label.SetTextColor(labelColor_);
			label.TextAlignment = TextAlignment.RightBottom;
			this.Widgets.Add(label);

			label = new Label("demo_end_text2", 204, 636, 658, 106);
			label.SetTextColor(labelColor_);
			label.TextAlignment = TextAlignment.MiddleLeft;
			this.Widgets.Add(label);

			label = new Label("demo_end_text3", 1220, 362, 552, 130);
			label.SetTextColor(labelColor_);
			label.TextAlignment = TextAlignment.BottomRight;
			this.Widgets.Add(label);

			label = new Label("demo_end_text4", 1140, 535, 610, 68);
			label.SetTextColor(labelColor_);
			label.TextAlignment = TextAlignment.TopCenter;
			this.Widgets.Add(label);

			label = new Label("demo_end_text5", 964, 642, 720, 190);
			label.SetTextColor(captionColor_);
			label.TextAlignment = TextAlignment.MiddleCenter;
			label.Font = new RenderableFont("fonts\\Not Just Groovy.ttf", 48.0f);
			this.Widgets.Add(label);

			// The image must contain layers named "ArrowNormal" and "ArrowHover", or this lookup
			// fails before the page is built.
			btnBuy_ = Button.FromGeometryLayers(
				this.Geometry.Layers["ArrowNormal"], this.Geometry.Layers["ArrowHover"]);
			btnBuy_.TextId = "demo_end_buy";
			btnBuy_.SetTextColor(Color3.White);
			btnBuy_.SetTextOffset(10, 0);
			btnBuy_.TextLocation = TextAlignment.TopLeft;
			btnBuy_.Font = new RenderableFont("fonts\\Not Just Groovy.ttf", 48.0f);
			// Buy runs before Quit, so Program.BrowseOnEnd is already set when Menu.Finish is
			// called.
			btnBuy_.Click += delegate(object a, EventArgs b) { Buy(); Quit(); };
			this.Widgets.Add(btnBuy_);

			btnQuit_ = Button.FromGeometryLayers(
				this.Geometry.Layers["BackButtonNormal"], this.Geometry.Layers["BackButtonHover"]);
			btnQuit_.TextId = "demo_end_quit";
			btnQuit_.SetTextOffset(-2, -2);
			btnQuit_.Font = new RenderableFont("fonts\\CPMono_v07_Plain_0.otf", 20.0f);
			btnQuit_.Click += delegate(object a, EventArgs b) { Quit(); };
			this.Widgets.Add(btnQuit_);

			// Assigned last, after every widget is added; labels text1 to text4 set no Font of
			// their own.
			this.Font = new RenderableFont("fonts\\CPMono_v07_Plain_0.otf", 30.0f);
		}

		protected override void OnKeyReleased(KeyEventArgs e)
		{
			// Base handling runs first, and Escape then quits whether or not the base handled it.
			base.OnKeyReleased(e);

			if (e.KeyCode == KeyCode.Escape)
				Quit();
		}

		private void Buy()
		{
			// Only records the configured address; nothing here opens it.
			Program.BrowseOnEnd = Project.Configuration.GetValue<string>("BuyUrl");
		}

		private void Quit()
		{
			Menu.Finish();
		}

		private Button btnBuy_;
		private Button btnQuit_;

		private static readonly string imagePath_ = "interface\\demo_end.psd";
		/// <summary>
		/// Colour components run from 0 to 1: full green and blue gives cyan, and labelColor_ is a
		/// slightly darker blue.
		/// </summary>
		private static readonly Color3 captionColor_ = new Color3(0.0f, 1.0f, 1.0f);
		private static readonly Color3 labelColor_ = new Color3(0.0f, 0.75f, 1.0f);
	}
}

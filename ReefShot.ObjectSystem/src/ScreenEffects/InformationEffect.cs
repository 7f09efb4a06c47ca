using Engine; 
using Engine.ObjectSystem; 
using Engine.Framework; 
using Engine.Math; 

namespace ReefShot.ObjectSystem.ScreenEffects
{
	/// <summary>
	/// Represents an information text effect.
	/// </summary>
	public class InformationEffect : TextEffect
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="InformationEffect"/> class.
		/// </summary>
		/// <param name="x">X coordinate of the effect.</param>
		/// <param name="y">Y coordinate of the effect.</param>
		/// <param name="font">The font of the text.</param>
		/// <param name="text">The text to display.</param>
		/// <param name="color">The color from text render.</param>
		public InformationEffect(int x, int y, Engine.Graphics.RenderableFont font, string text, Engine.Imaging.Color4 color) : base(x, y, font, text, color)
		{
			Duration = float.PositiveInfinity;
			// Fade-in lasts 0.02 s per character, so a 50-character text takes 1 s; an empty text
			// appears at once.
			FadeInTime = 0.02f * text.Length;
			FadeOutTime = 0.0f;
		}
	}
}

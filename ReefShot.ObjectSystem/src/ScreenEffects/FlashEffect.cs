using System;
using Engine.Math;
using Engine.Graphics;
using Engine.Imaging;

namespace ReefShot.ObjectSystem.ScreenEffects
{
    /// <summary>
    /// Implements a flashing screen effect.
    /// </summary>
    public class FlashEffect : IScreenEffect
    {
        private Color3 color_;
        private float duration_;
        private float opacity_ = 1.0f;

        /// <summary>
        /// Creates a new instance of FlashEffect.
        /// </summary>
        public FlashEffect()
        {
        }

        /// <summary>
        /// Creates a new instance of FlashEffect.
        /// </summary>
        public FlashEffect(Color3 color, float duration)
        {
            color_ = color;
            duration_ = duration;
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        public Color3 Color
        {
            get { return color_; }
            set { color_ = value; }
        }

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        public float Duration
        {
            get { return duration_; }
            set { duration_ = value; }
        }

        /// <summary>
        /// Gets a value indicating whether a component has finished its task and may be removed.
        /// </summary>
        public bool Finished
        {
            // The effect counts as finished once the opacity has faded to zero.
            get { return opacity_ <= 0.0f; }
        }

        /// <summary>
        /// Update the effect till a certain time.
        /// </summary>
        public void Update(float time, float timeStep)
        {
            // Fades linearly from 1 to 0 over Duration seconds; a duration of 0 makes the step
            // infinite and finishes at once.
            opacity_ = Math.Max(opacity_ - timeStep / duration_, 0.0f);
        }

        /// <summary>
        /// Renders the effect.
        /// </summary>
        public void Render(Renderer renderer, Camera camera)
        {
            if (opacity_ > 0.0f)
            {
                // Drawn in the configured color.
                renderer.DrawFullscreenQuad(color_, opacity_, BlendMode.Alpha);
            }
        }
    }
}

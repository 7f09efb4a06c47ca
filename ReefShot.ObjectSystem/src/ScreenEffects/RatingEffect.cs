/*
 * Shows a rating as that many copies of one geometry layer placed side by side. The fade-in lasts
 * 0.1 s per copy, a sound plays once when the fade-in ends, and after another half second the tint
 * blends from white toward fadeColor.
 */
using System;
using Engine;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Math;
using Engine.Framework;
using Engine.Audio;

namespace ReefShot.ObjectSystem.ScreenEffects
{
    /// <summary>
    /// Implements an effect that displays a rating as a row of repeated geometry layers.
    /// </summary>
    public class RatingEffect : GeometryLayerEffect
    {
        private Color3 fadeColor_;
        private Engine.Audio.Environment environment_;
        private string soundPath_;

        /// <summary>
        /// Creates a new instance of RatingEffect.
        /// </summary>
        public RatingEffect(
            LayeredGeometry geometry,
            Map map,
            GeometryLayer layer,
            int rating,
            Color3 fadeColor,
            Engine.Audio.Environment environment,
            string soundPath)
        {
            fadeColor_ = fadeColor;
            environment_ = environment;
            soundPath_ = soundPath;

            Geometry = geometry;
            Map = map;
            // With a rating of 0 or less, Layers is never assigned.
            if (rating > 0)
            {
                var layers = new GeometryLayer[rating];
                for (int i = 0; i < rating; i++)
                {
                    layers[i] = layer;
                }
                Layers = layers;
            }
            // Location moves back by rating − 1 layer widths with one width of Offset between
            // copies, e.g. width 32 and rating 3 gives -64.
            Location = new Vector2(-layer.Width * (rating - 1), 0);
            Offset = new Vector2(layer.Width, 0);
            Color = Color3.White;
            Duration = 1.25f;
            // More copies take longer to appear, e.g. rating 5 gives 0.5 s.
            FadeInTime = 0.1f * rating;
            FadeOutTime = 0.25f;
        }

        /// <summary>
        /// Update the effect till a certain time.
        /// </summary>
        public override void Update(float time, float timeStep)
        {
            base.Update(time, timeStep);

            if (environment_ != null && !String.IsNullOrEmpty(soundPath_) && Time >= FadeInTime)
            {
                environment_.Play(soundPath_);
                // Cleared so the sound plays only once.
                soundPath_ = null;
            }

            if (fadeColor_ != Color3.White && Time >= FadeInTime + 0.5f)
            {
                // The blend starts 0.5 s after the fade-in and finishes over Duration − 1 (0.25
                // s): rating 3 ramps from 0.8 s to 1.05 s, and the clamp holds it at fadeColor
                // afterward.
                float x = (Time - (FadeInTime + 0.5f)) / (Duration - 1.0f);
                Color = Color3.Lerp(Color3.White, fadeColor_, (Functions.Clamp(x, 0.0f, 1.0f)));
            }
        }
    }
}

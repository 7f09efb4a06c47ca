/*
 * Draws a stack of textured quads from a layered geometry atlas as a screen effect with a timed
 * fade-in, hold and fade-out. Update only advances the elapsed time, and Render derives everything
 * else from it: how many layers are shown, the alpha of the newest layer during fade-in, and a
 * shared alpha during fade-out. Each layer's quad is placed at Location plus the accumulated
 * Offset, with texture coordinates scaled from pixel bounds to the 0 to 1 range by the texture
 * size.
 */
using System;
using Engine.Math;
using Engine.Graphics;
using Engine.Imaging;

namespace ReefShot.ObjectSystem.ScreenEffects
{
    public class GeometryLayerEffect : IScreenEffect
    {
        private LayeredGeometry geometry_;
        private Map map_;
        private GeometryLayer[] layers_;
        private Color3 color_ = Color3.White;
        private Vector2 location_;
        private Vector2 offset_;

        /// <summary>
        /// Infinite by default, so Finished never becomes true unless a finite duration is set.
        /// </summary>
        private float duration_ = Single.PositiveInfinity;
        private float fadeInTime_ = 0.0f;
        private float fadeOutTime_ = 0.0f;

        /// <summary>
        /// Elapsed seconds, changed only by Update.
        /// </summary>
        private float time_ = 0.0f;

        #region GeometryLayerEffect Members

        public GeometryLayerEffect() { }
        public GeometryLayerEffect(LayeredGeometry geometry, Map map, GeometryLayer[] layers)
        {
            geometry_ = geometry;
            map_ = map;
            layers_ = layers;
        }

        public LayeredGeometry Geometry
        {
            get { return geometry_; }
            set { geometry_ = value; }
        }

        public Map Map
        {
            get { return map_; }
            set { map_ = value; }
        }

        public GeometryLayer[] Layers
        {
            get { return layers_; }
            set { layers_ = value; }
        }

        public Vector2 Location
        {
            get { return location_; }
            set { location_ = value; }
        }

        public Vector2 Offset
        {
            get { return offset_; }
            set { offset_ = value; }
        }

        public Color3 Color
        {
            get { return color_; }
            set { color_ = value; }
        }

        public float Duration
        {
            get { return duration_; }
            set { duration_ = value; }
        }

        public float FadeInTime
        {
            get { return fadeInTime_; }
            set { fadeInTime_ = value; }
        }

        public float FadeOutTime
        {
            get { return fadeOutTime_; }
            set { fadeOutTime_ = value; }
        }

        public float Time
        {
            get { return time_; }
        }

        #endregion

        #region IScreenEffect Members

        public bool Finished
        {
            // Example: a fade-in of 0.2, a duration of 1.5 and a fade-out of 0.5 finish once 2.2
            // seconds have passed.
            get { return time_ >= fadeInTime_ + duration_ + fadeOutTime_; }
        }

        public virtual void Update(float time, float timeStep)
        {
            time_ += timeStep;
        }

        public virtual void Render(Renderer renderer, Camera camera)
        {
            if (time_ >= 0 && layers_ != null && layers_.Length > 0 && geometry_ != null)
            {
                // During fade-in each layer gets an equal slice of the time, and layers appear in
                // array order. Example: a fade-in of 0.3 with three layers gives 0.1 each, and at
                // 0.15 the ceiling of 1.5 shows two layers. With a zero fade-in the slice is never
                // divided by, because time_ is never below fadeInTime_ here.
                float layerFadeInTime = fadeInTime_ / layers_.Length;
                int layersVisible = layers_.Length;
                if (time_ < fadeInTime_)
                    layersVisible = (int)Math.Ceiling(time_ / layerFadeInTime);

                float alpha = 1.0f;
                // After the hold, alpha falls linearly to 0 over the fade-out, and a zero fade-out
                // hides everything at once. Example: a fade-in of 0.2, a duration of 1.5 and a
                // fade-out of 0.5 at time 1.95 give 1 - 0.25/0.5 = 0.5.
                if (time_ > fadeInTime_ + duration_) alpha = (fadeOutTime_ > 0.0f) ? Math.Max(1.0f - (time_ - (fadeInTime_ + duration_)) / fadeOutTime_, 0.0f) : 0.0f;

                float textureWidth = (float)geometry_.TextureWidth;
                float textureHeight = (float)geometry_.TextureHeight;

                float x = location_.X;
                float y = location_.Y;

                for (int i = 0; i < layersVisible; i++)
                {
                    var layer = layers_[i];

                    Vector3 topLeft = new Vector3(layer.Left + x, layer.Top + y, 0.0f);
                    Vector3 topRight = new Vector3(layer.Right + x, layer.Top + y, 0.0f);
                    Vector3 bottomLeft = new Vector3(layer.Left + x, layer.Bottom + y, 0.0f);
                    Vector3 bottomRight = new Vector3(layer.Right + x, layer.Bottom + y, 0.0f);

                    Vector2 topLeftTex, topRightTex, bottomLeftTex, bottomRightTex;
                    var rect = layer.TextureBounds;

                    // A rotated region turns the mapping by a quarter turn: the quad's top edge
                    // samples the rectangle's maximum-X column, and its left edge samples the
                    // minimum-Y row.
                    if (layer.TextureRotated)
                    {
                        topLeftTex = new Vector2(rect.Maximum.X / textureWidth, rect.Minimum.Y / textureHeight);
                        topRightTex = new Vector2(rect.Maximum.X / textureWidth, rect.Maximum.Y / textureHeight);
                        bottomLeftTex = new Vector2(rect.Minimum.X / textureWidth, rect.Minimum.Y / textureHeight);
                        bottomRightTex = new Vector2(rect.Minimum.X / textureWidth, rect.Maximum.Y / textureHeight);
                    }
                    else
                    {
                        topLeftTex = new Vector2(rect.Minimum.X / textureWidth, rect.Minimum.Y / textureHeight);
                        topRightTex = new Vector2(rect.Maximum.X / textureWidth, rect.Minimum.Y / textureHeight);
                        bottomLeftTex = new Vector2(rect.Minimum.X / textureWidth, rect.Maximum.Y / textureHeight);
                        bottomRightTex = new Vector2(rect.Maximum.X / textureWidth, rect.Maximum.Y / textureHeight);
                    }

                    float tempAlpha = alpha;
                    // Only the newest layer fades in, with its alpha scaled by the fractional part
                    // of the elapsed slice count. At 0.15 in the example above, 1.5 gives the
                    // second layer an alpha of 0.5.
                    if (i == layersVisible - 1 && time_ < fadeInTime_) {
                        float fadeInPassedTime = time_ / layerFadeInTime;
                        tempAlpha *= fadeInPassedTime - (float)Math.Floor(fadeInPassedTime);
                    }

                    renderer.DrawQuad(topLeft, topRight, bottomRight, bottomLeft,
                        topLeftTex, topRightTex, bottomRightTex, bottomLeftTex,
                        geometry_.ProjectionMatrix, false, new Color4(color_, tempAlpha),
                        map_, BlendMode.AlphaBlend, 0.01f, false, DepthMask.NoChange);

                    // Offsets accumulate, so layer i is drawn at Location plus i times Offset.
                    x += offset_.X;
                    y += offset_.Y;
                }
            }
        }

        #endregion
    }
}

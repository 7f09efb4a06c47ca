/*
 * Shows one geometry layer, fading it in over 0.2 seconds, holding it for 1.5, and fading it out
 * over 0.5, so it finishes after 2.2 seconds.
 */
using Engine.Math;
using Engine.Graphics;

namespace ReefShot.ObjectSystem.ScreenEffects
{
    public class PerfectFocusEffect : GeometryLayerEffect
    {
        public PerfectFocusEffect(LayeredGeometry geometry, Map map, GeometryLayer layer)
        {
            Geometry = geometry;
            Map = map;
            Layers = new GeometryLayer[] { layer };
            Duration = 1.5f;
            FadeInTime = 0.2f;
            FadeOutTime = 0.5f;
        }
    }
}

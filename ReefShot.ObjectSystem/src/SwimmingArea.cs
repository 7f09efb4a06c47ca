using System;
using System.ComponentModel;
using Engine;
using Engine.Framework;
using Engine.Math;
using Engine.ObjectSystem;
using Engine.Graphics;
using Engine.Imaging;

namespace ReefShot.ObjectSystem
{
    /// <summary>
    /// Used as a marker for indicating an area where misc. objects may swim in.
    /// </summary>
    [GameObjectComponent]
    public class SwimmingArea : Marker
    {
        /// <summary>
        /// By default the vertical radius is a third of the horizontal one, giving a flattened
        /// ellipsoid.
        /// </summary>
        private Vector3 scale_ = new Vector3(1, 0.33333f, 1);

        /// <summary>
        /// Gets or sets the relative (non-uniform) scale by which the radius of this marker is multiplied.
        /// </summary>
        [Category("Radius")]
        public Vector3 Scale
        {
            get { return scale_; }
            set { scale_ = value; }
        }

        /// <summary>
        /// Determines whether the specified <see cref="GameObject"/> is within range of this marker.
        /// </summary>
        /// <param name="other">The <see cref="GameObject"/> to be tested.</param>
        /// <returns>true if the specified <see cref="GameObject"/> is within range; otherwise, false.</returns>
        public override bool IsInRange(GameObject other)
        {
            if (GameObject == null)
            {
                return false;
            }

            // The radii are Scale multiplied by Radius per axis, so Radius 3 gives radii of (3, 1,
            // 3).
            Ellipsoid shape = new Ellipsoid(GameObject.Position, GameObject.Orientation, Scale * Radius);
            return shape.Contains(other.Position);
        }

        /// <summary>
        /// Determines whether the specified <see cref="GameObject"/> is within range of this 
        /// marker (on the horizontal plane).
        /// </summary>
        /// <param name="other">The <see cref="GameObject"/> to be tested.</param>
        /// <returns>true if the specified <see cref="GameObject"/> is within range; otherwise, false.</returns>
        public override bool IsInHorizontalRange(GameObject other)
        {
            if (GameObject == null)
            {
                return false;
            }

            Ellipsoid shape = new Ellipsoid(GameObject.Position, GameObject.Orientation, Scale * Radius);

            // Projects onto the ellipsoid's local X and Z axes and ignores Y, so the test covers
            // an infinite elliptic cylinder.
            Vector3 translated = other.Position - shape.Center;
            float cx = Vector3.Dot(shape.Basis[0], translated) / shape.Radii[0];
            float cz = Vector3.Dot(shape.Basis[2], translated) / shape.Radii[2];
            // A point lies inside when the normalized squared distance is at most 1; the boundary
            // counts as inside.
            return cx * cx + cz * cz - 1.0f <= 0.0f;
        }

        /// <summary>
        /// Raises the draw helper event when design/edit mode is enabled.
        /// </summary>
        protected override void OnDrawHelper(RenderEventArgs e)
        {
            base.OnDrawHelper(e);

            // Orthonormalized so that object scale does not distort the drawn ellipsoid; its size
            // comes from Scale and Radius alone.
            AffineTransform transform = AffineTransform.Orthonormalize(GameObject.Transformation);
            Ellipsoid ellipsoid = new Ellipsoid(transform.Origin, transform.Basis, Scale * Radius);

            // The helper is highlighted when the camera is inside the area.
            bool active = ellipsoid.Contains(e.Camera.WorldPosition);

            e.Renderer.DrawSphere(
                Matrix3.Scaling(Scale) * transform.Basis,
                transform.Origin, Radius, 20, 10,
                e.Camera, active, new Color4(1.0f, 0.0f, 1.0f, 0.2f));
        }
    }
}

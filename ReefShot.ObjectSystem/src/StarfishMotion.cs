using System;
using System.ComponentModel;
using Engine;
using Engine.ObjectSystem;
using Engine.Math;
using Engine.Framework;
using Engine.Graphics;
using Engine.Imaging;

namespace ReefShot.ObjectSystem
{
    /// <summary>
    /// Moves a <see cref="GameObject"/> in a circle.
    /// </summary>
    [GameObjectComponent]
    public class StarfishMotion : Engine.ObjectSystem.Component
    {
        /// <summary>
        /// Angular speed in radians per unit of update time, never negative because the setter
        /// clamps it.
        /// </summary>
        private float speed_;
        private Vector3 dimensions_;
        private AffineTransform initialTransform_ = AffineTransform.Identity;

        /// <summary>
        /// Gets or sets the angular speed of the <see cref="GameObject"/>.
        /// </summary>
        [TypeConverter(typeof(DegreeConverter))]
        [Category("Motion")]
        public float Speed
        {
            get { return speed_; }
            set { speed_ = Math.Max(value, 0.0f); }
        }

        /// <summary>
        /// Gets or sets the 3D dimensions of the area in which the motion is performed.
        /// </summary>
        [Category("Motion")]
        public Vector3 MotionAreaDimensions
        {
            get { return dimensions_; }
            set { dimensions_ = value; }
        }

        /// <summary>
        /// Gets the area in which the motion is performed.
        /// </summary>
        [NonSerializable]
        [Browsable(false)]
        public Box MotionArea
        {
            get
            {
                // The editor shows the box at the object's current placement, while at runtime the
                // motion stays anchored to the transform captured on load.
                AffineTransform transform = DesignMode ?
                    (GameObject != null ? GameObject.Transformation : AffineTransform.Identity) :
                    initialTransform_;
                // Box takes half extents, so dimensions of (4, 2, 6) give half dimensions of (2,
                // 1, 3).
                return new Box(transform.Origin, transform.Basis, dimensions_ * 0.5f);
            }
        }

        /// <summary>
        /// Raises the <see cref="Component.Load"/> event.
        /// </summary>
        protected override void OnLoad(LoadEventArgs e)
        {
            base.OnLoad(e);

            if (GameObject != null)
            {
                // Captured once, because OnUpdate overwrites Position and Orientation every frame
                // and would otherwise drift its own centre.
                initialTransform_ = GameObject.Transformation;
            }
        }

        /// <summary>
        /// Raises the <see cref="Component.Update"/> event.
        /// </summary>
        protected override void OnUpdate(UpdateEventArgs e)
        {
            base.OnUpdate(e);

            // A zero-size area is skipped so the object stays where it was placed.
            if (GameObject != null && GameWorld != null && dimensions_.Magnitude > 0.0f)
            {
                // The circle must fit both horizontal extents, so X = 4 and Z = 6 give a radius of
                // 2; the Y extent is ignored.
                float realRadius = Math.Min(dimensions_.X, dimensions_.Z) * 0.5f;
                float theta = speed_;

                float x = realRadius * (float)Math.Cos(theta * e.Time);
                float z = realRadius * (float)Math.Sin(theta * e.Time);
                // Analytic derivative of the position, so the heading is exact at any time step
                // and needs no previous frame.
                float vx = -realRadius * theta * (float)Math.Sin(theta * e.Time);
                float vz = realRadius * theta * (float)Math.Cos(theta * e.Time);

                // Transform into the initial coordinate frame ...
                Vector3 position = Vector3.Transform(new Vector3(x, 0, z), initialTransform_);
                // Only the basis is applied, since a direction must not pick up the translation.
                Vector3 velocity = Vector3.Transform(new Vector3(vx, 0, vz), initialTransform_.Basis);

                // Convert from an absolute reference frame to a minimal rotation around the
                // Y axis; the destination (initial) frame's Y axis is still in the argument
                // because the initial frame may be tilted ...
                Vector3 up = Vector3.Normalize(initialTransform_.Basis[1]);

                GameObject.Position = position;
                // Facing along the tangent makes the object turn with the circle; the velocity is
                // never zero while the radius and speed are positive.
                if (velocity.Magnitude > 0.0f)
                    GameObject.Orientation = Matrix3.FromForwardAndUp(Vector3.Normalize(velocity), up);
            }
        }

        /// <summary>
        /// Raises the draw helper event when design/edit mode is enabled.
        /// </summary>
        protected override void OnDrawHelper(RenderEventArgs e)
        {
            base.OnDrawHelper(e);

            // Draw the motion area box ...
            if (GameObject != null &&
                dimensions_.Magnitude > 0.0f)
            {
                Color4 fillColor = new Color4(0.9f, 0.5f, 0.5f, 0.25f);
                Color4 outlineColor = new Color4(0.9f, 0.5f, 0.5f, 0.5f);

                Box box = MotionArea;

                e.Renderer.DrawBox(box.Basis, box.Center, box.HalfDimensions, e.Camera, false, fillColor);
                e.Renderer.DrawBoxOutline(box.Basis, box.Center, box.HalfDimensions, e.Camera, outlineColor);
            }
        }
    }
}

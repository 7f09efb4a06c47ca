/*
 * Keeps a cylinder collision shape in step with its settings. Each geometry property setter
 * rebuilds the Collider through UpdateCollider, but only when the stored value actually changes.
 * With FitToModel on, the shape is taken from the owning game object's model, and changes to the
 * game object or its model trigger a rebuild. Otherwise it is built from Center, Axis, Height and
 * Radius, grown by the surface layer depth. Collider is set to null whenever there is nothing
 * valid to build.
 */
using System;
using System.ComponentModel;
using Engine.Math;
using Engine.Physics;

namespace Engine.ObjectSystem
{
    public class CylinderCollider : CollisionComponent
    {
        // Fields

        private Vector3 center_;
        private Axis axis_ = Axis.Y;
        private float height_;
        private float radius_;
        private bool fitToModel_;
        private float surfaceLayerDepth_;

        // Component

        [Category("Geometry")]
        public Vector3 Center
        {
            get { return center_; }
            set
            {
                if (center_ != value)
                {
                    center_ = value;
                    UpdateCollider();
                }
            }
        }

        [Category("Geometry")]
        public Axis Axis
        {
            get { return axis_; }
            set
            {
                if (axis_ != value)
                {
                    axis_ = value;
                    UpdateCollider();
                }
            }
        }

        [Category("Geometry")]
        public float Height
        {
            get { return height_; }
            set
            {
                // Negative input is clamped to zero before the comparison, so setting -3 while the
                // height is already 0 triggers no rebuild.
                if (height_ != System.Math.Max(value, 0f))
                {
                    height_ = System.Math.Max(value, 0f);
                    UpdateCollider();
                }
            }
        }

        [Category("Geometry")]
        public float Radius
        {
            get { return radius_; }
            set
            {
                // Uses the same clamp as Height, so the stored radius is never negative.
                if (radius_ != System.Math.Max(value, 0f))
                {
                    radius_ = System.Math.Max(value, 0f);
                    UpdateCollider();
                }
            }
        }

        [Category("Geometry")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
            "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool FitToModel
        {
            get { return fitToModel_; }
            set
            {
                if (fitToModel_ != value)
                {
                    fitToModel_ = value;
                    UpdateCollider();
                }
            }
        }

        [Category("Geometry")]
        public float SurfaceLayerDepth
        {
            get { return surfaceLayerDepth_; }
            set
            {
                // This value is not clamped, so a negative depth shrinks the manual cylinder and
                // can leave no collider at all.
                if (surfaceLayerDepth_ != value)
                {
                    surfaceLayerDepth_ = value;
                    UpdateCollider();
                }
            }
        }

        // Object

        protected override void OnGameObjectChanged(EventArgs e)
        {
            base.OnGameObjectChanged(e);

            // Only a fitted shape depends on the game object's model, so a manual shape is not
            // rebuilt here.
            if (fitToModel_)
                UpdateCollider();
        }

        // GameObjectComponent

        protected override void OnGameObjectModelChanged(EventArgs e)
        {
            base.OnGameObjectModelChanged(e);

            if (fitToModel_)
                UpdateCollider();
        }

        // Misc

        private void UpdateCollider()
        {
            if (fitToModel_)
            {
                if (GameObject != null && GameObject.Model != null)
                {
                    // The surface depth is passed through, so a fitted shape also reflects it.
                    Collider = Collider.FromGeometryOf(GameObject.Model, ShapeType.Cylinder, surfaceLayerDepth_);
                }
                else
                    Collider = null;
            }
            else
            {
                // The depth pads both ends of the height but the radius only once. For example,
                // height 2, radius 0.5 and depth 0.1 give a cylinder 2.2 tall with radius 0.6.
                // Depth -1 with height 2 gives 0, so Collider becomes null.
                if (height_ + surfaceLayerDepth_ * 2 > 0 && radius_ + surfaceLayerDepth_ > 0)
                    Collider = new Collider(GameObject != null ? GameObject.Name : null,
                        new Shape(new Cylinder(center_, axis_, height_ + surfaceLayerDepth_ * 2, radius_ + surfaceLayerDepth_)));
                else
                    Collider = null;
            }
        }
    }
}

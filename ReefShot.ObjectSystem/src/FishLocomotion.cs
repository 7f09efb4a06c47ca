/*
 * Steers a rigged fish and drives its skeleton from that motion. The base locomotion updates speed
 * and curvature, and then ApplySteeringForce advances the model's animation clock in proportion to
 * speed and bends up to five turn joints toward the turn. This happens only while the model's
 * bounding sphere meets the sphere around the camera frustum. UpdateRiggedObject runs whenever the
 * owning object or its model changes: it switches off the rig's own playback, sets Radius from the
 * Z extent of the bounds, and caches each turn joint's rest transform and length for the per-step
 * bending. Heading follows velocity, with near-vertical directions flattened.
 */
using System;
using Engine;
using Engine.ObjectSystem;
using Engine.Graphics;
using Engine.Imaging;
using Engine.Math;
using Engine.Framework;
using System.ComponentModel;
using Category = Engine.Framework.DebugCategory;

namespace ReefShot.ObjectSystem
{
    /// <summary>
    /// Implements simple steering-based locomotion for a <see cref="GameObject"/>.
    /// </summary>
    [GameObjectComponent]
    public class FishLocomotion : SimpleLocomotion
    {
        /// <summary>
        /// Lower bound on the playback-rate factor, so that a fish at speed 0 still animates at 10%
        /// of normal rate instead of freezing.
        /// </summary>
        private const float minSpeedFactor_ = 0.1f;
        /// <summary>
        /// Cosine of 20 degrees (about 0.94), compared against |Y| of the normalized velocity, so
        /// it trips when travel is within 20 degrees of straight up or down.
        /// </summary>
        private static readonly float cosMinVerticalAngle_ = (float)Math.Cos(Functions.Radians(20.0f));
        /// <summary>
        /// Joints bent during turns; index i here matches index i in baseBoneTransforms_ and
        /// boneLengths_.
        /// </summary>
        private static readonly string[] turnBoneNames_ = new string[] { "Turn01", "Turn02", "Turn03", "Turn04", "Turn05" };

        /// <summary>
        /// Rest transform per turn joint, stored only for joints the first animation does not
        /// drive; an entry equal to AffineTransform.Zero is treated as having no stored rest pose.
        /// </summary>
        private Engine.Math.AffineTransform[] baseBoneTransforms_;
        /// <summary>
        /// World distance from each turn joint to its first child that is off the joint's origin; 0
        /// makes ApplySteeringForce skip that joint.
        /// </summary>
        private float[] boneLengths_;
        /// <summary>
        /// Speed at which the animation plays at 1x, so with 0.5 a fish moving at 1.0 animates at
        /// 2x.
        /// </summary>
        private float referenceSpeed_ = 0.5f;

        /// <summary>
        /// Initializes a new instance of FishLocomotion.
        /// </summary>
        public FishLocomotion()
        {
            MaxForce = 0.5f;
            MaxSpeed = 2.0f;
        }

        /// <summary>
        /// Gets or sets the reference speed at which the animation is not sped-up/slowed-down.
        /// </summary>
        [Category("Motion")]
        public float ReferenceSpeed
        {
            get { return referenceSpeed_; }
            // Negative values clamp to 0, and 0 makes ApplySteeringForce hold the animation clock
            // still.
            set { referenceSpeed_ = Math.Max(value, 0.0f); }
        }

        /// <summary>
        /// Applies a steering force to the owning object.
        /// </summary>
        /// <param name="force">The amount of force to use in steering.</param>
        /// <param name="elapsedTime">The amount of time over which to steer.</param>
        public override void ApplySteeringForce(Vector3 force, float elapsedTime)
        {
            // Must run first: the code below reads the Speed and SmoothedCurvature that the base
            // step has just updated.
            base.ApplySteeringForce(force, elapsedTime);

            RiggedObject riggedObject = GameObject.RiggedObject;
            if (riggedObject != null && GameWorld != null &&
                !riggedObject.Bounds.IsEmpty)
            {
                ViewFrustum frustum = GameWorld.Camera.Frustum;
                // Coarse visibility test of sphere against sphere; a fish that fails it neither
                // advances its animation time nor bends, so its clock lags while off-screen.
                Sphere circumscribedSphere = frustum.GetCircumscribedSphere();
                if (circumscribedSphere.TestIntersection(riggedObject.BoundingBox.GetCircumscribedSphere()))
                {
                    float steerDeltaSpeed = Speed;

                    // No need to advance after it has stopped ...
                    if (referenceSpeed_ > 0.0f)
                    {
                        // Rate is Speed / referenceSpeed_ with a floor of 0.1, e.g. Speed 1.0,
                        // reference 0.5, elapsed 0.02 gives +0.04; Speed 0.02 gives ratio 0.04,
                        // raised to 0.1, so +0.002.
                        riggedObject.SetTime(riggedObject.Time + elapsedTime * System.Math.Max(steerDeltaSpeed / referenceSpeed_, minSpeedFactor_));
                    }
                    else
                    {
                        // SetTime is still called, with the unchanged time, so the clock stays
                        // where it is.
                        riggedObject.SetTime(riggedObject.Time);
                    }

                    // Both arrays stay null when the rig has no turn joints, so no joint is bent.
                    if (baseBoneTransforms_ != null && boneLengths_ != null)
                    {
                        for (int i = 0; i < turnBoneNames_.Length; i++)
                        {
                            Joint bone = riggedObject.Joints.FindByName(turnBoneNames_[i]);
                            if (bone != null && boneLengths_[i] > 0.0f)
                            {
                                // Bends only when moving forward through a real turn; a straight
                                // or stopped fish gets its rest pose back in the branch below.
                                if (steerDeltaSpeed > 0.0f && !Engine.Math.Functions.ApproxEquals(SmoothedCurvature, 0.0f))
                                {
                                    // Rotate the bone such that it is centripetal to the turn (tangential plane is XZ) ...
                                    SpatialObject parent = bone.Parent != null ? bone.Parent : riggedObject;
                                    // Expresses the fish's up direction in the parent's local
                                    // frame, because the joint's transformation is relative to
                                    // that parent.
                                    Vector3 up = Up * parent.InverseWorldTransformation.Basis;

                                    float r = SmoothedTurningRadius;
                                    // Half the angle a chord of the bone's length subtends on the
                                    // turning circle: length 0.2 at radius 1 gives -asin(0.1),
                                    // about -5.7 degrees. The clamp keeps Asin defined when the
                                    // radius is under half the bone length, e.g. 0.2 at 0.05 gives
                                    // 2, clamped to 1, so -90 degrees.
                                    float a = -(float)Math.Asin(Functions.Clamp(boneLengths_[i] / (2.0 * r), -1.0, 1.0));

                                    // An animated joint has just been posed by SetTime, so the
                                    // bend is layered on that pose; a non-animated joint is
                                    // rebuilt from its stored rest pose so bends do not pile up
                                    // from step to step.
                                    if (baseBoneTransforms_[i] == AffineTransform.Zero)
                                    {
                                        bone.Transformation = AffineTransform.Concat(AffineTransform.Rotation(up, a), bone.Transformation);
                                    }
                                    else
                                    {
                                        bone.Transformation = AffineTransform.Concat(AffineTransform.Rotation(up, a), baseBoneTransforms_[i]);
                                    }
                                }
                                else if (baseBoneTransforms_[i] != AffineTransform.Zero)
                                {
                                    // Returns a non-animated joint to its rest pose when not
                                    // turning; an animated joint keeps whatever the animation set.
                                    bone.Transformation = baseBoneTransforms_[i];
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disallows movement of a fish backwards.
        /// </summary>
        /// <param name="force">The steering force before adjustments are applied.</param>
        protected override Vector3 AdjustSteeringForce(Vector3 force)
        {
            // The 0.3 and 2.0 thresholds go straight to the base helper, which decides the
            // limiting.
            Vector3 adjustedForce = DisallowBackwardSteeringAtLowSpeed(force, 0.3f, 2.0f);

            // Traces only when the helper actually changed the force and physics debugging is
            // selected.
            if (Debug.Category == Category.Physics && adjustedForce != force)
            {
                Debug.Write(" DisallowBackwardSteeringAtLowSpeed");
            }

            return adjustedForce;
        }

        /// <summary>
        /// Regenerates the owning object's Orientation matrix to point in the direction of travel.
        /// </summary>
        /// <param name="velocity">A vector containing the object's current velocity.</param>
        protected override Matrix3 RegenerateOrthonormalBasis(Vector3 velocity, float elapsedTime)
        {
            // Regenerate the orthonormal basis based on the velocity ...
            if (Math.Abs(Vector3.Normalize(velocity).Y) > cosMinVerticalAngle_)
            {
                // Only the direction is flattened: Y is scaled by 0.94 and the result rescaled to
                // the original length m. One pass reduces the slope without forcing it under 20
                // degrees.
                float m = velocity.Length;
                velocity.Y *= cosMinVerticalAngle_;
                velocity = Vector3.Normalize(velocity) * m;

                if (Debug.Category == Category.Physics)
                {
                    Debug.Write(" VerticalCorrection");
                }
            }

            // A zero vector has no forward direction, so the previous orientation is kept.
            if (velocity.Length > 0.0f)
            {
                return Matrix3.FromForward(velocity);
            }
            else
            {
                // Retain previous orientation ...
                return base.Orientation;
            }
        }

        /// <summary>
        /// Raises the GameObjectChanged event.
        /// </summary>
        protected override void OnGameObjectChanged(EventArgs e)
        {
            base.OnGameObjectChanged(e);

            // Cached rig data belongs to the old object and must be rebuilt.
            UpdateRiggedObject();
        }

        /// <summary>
        /// Raises the GameObjectModelChanged event.
        /// </summary>
        protected override void OnGameObjectModelChanged(EventArgs e)
        {
            base.OnGameObjectModelChanged(e);

            // A new model brings new joints and bounds, so the cache is rebuilt.
            UpdateRiggedObject();
        }

        /// <summary>
        /// Starts the component.
        /// </summary>
        protected override void OnStart(EventArgs e)
        {
            base.OnStart(e);

            // Starts at half of MaxSpeed, 1.0 with the constructor's default of 2.0.
            Speed = MaxSpeed * 0.5f;
        }

        /// <summary>
        /// Raises the draw helper event when design/edit mode is enabled.
        /// </summary>
        protected override void OnDrawHelper(RenderEventArgs e)
        {
            base.OnDrawHelper(e);

            if (GameObject != null)
            {
                // The helper sphere is highlighted while the editor camera is inside it.
                bool active = new Sphere(GameObject.Position, Radius).Contains(e.Camera.WorldPosition);

                e.Renderer.DrawSphere(GameObject.Position, Radius, 18, 9,
                    e.Camera, active, new Color4(0.0f, 1.0f, 1.0f, 0.3f));
            }
        }

        /// <summary>
        /// Rebuilds Radius and the turn-joint caches from the current rig; it runs on object or
        /// model change, not per frame.
        /// </summary>
        private void UpdateRiggedObject() 
        {
            // Cleared first so nothing from a previous model survives when the new one has no rig,
            // bounds or turn joints.
            Radius = 0.0f;
            baseBoneTransforms_ = null;
            boneLengths_ = null;

            if (GameObject != null && GameObject.RiggedObject != null)
            {
                RiggedObject riggedObject = GameObject.RiggedObject;
                // Automatic playback is switched off because ApplySteeringForce advances the clock
                // itself at a speed-scaled rate.
                riggedObject.Animated = false;

                AxisAlignedBox bounds = riggedObject.Bounds;
                if (!bounds.IsEmpty)
                {
                    // Largest distance from the origin along Z, e.g. Z from -0.4 to 0.6 gives 0.6.
                    Radius = Math.Max(Math.Abs(bounds.Minimum.Z), Math.Abs(bounds.Maximum.Z));
                }

                // Remember base bone transforms that should not be animated
                // and determine bone lengths ...
                for (int i = 0; i < turnBoneNames_.Length; i++)
                {
                    Joint bone = riggedObject.Joints.FindByName(turnBoneNames_[i]);
                    if (bone != null)
                    {
                        // Arrays are allocated on the first turn joint found, so they stay null
                        // when none exist.
                        if (baseBoneTransforms_ == null)
                        {
                            baseBoneTransforms_ = new AffineTransform[turnBoneNames_.Length];
                        }
                        if (boneLengths_ == null)
                        {
                            boneLengths_ = new float[turnBoneNames_.Length];
                        }

                        // Position in the joint list, which is what MotionPath.SpatialObjectIndex
                        // refers to.
                        int boneIndex = riggedObject.Joints.IndexOf(bone);

                        bool boneAnimated = false;
                        foreach (Controller controller in riggedObject.Controllers)
                        {
                            MotionMixer mixer = controller as MotionMixer;
                            if (mixer != null)
                            {
                                // Only the first animation of the mixer is checked for a path
                                // driving this joint.
                                if (mixer.Animations.Count > 0)
                                {
                                    foreach (MotionPath motionPath in mixer.Animations[0].MotionPaths)
                                    {
                                        if (motionPath.SpatialObjectIndex == boneIndex)
                                        {
                                            boneAnimated = true;
                                            break;
                                        }
                                    }
                                }
                                // Stops at the first MotionMixer found, so later mixers are never
                                // inspected.
                                break;
                            }
                        }

                        if (!boneAnimated)
                        {
                            // The pose at this moment becomes the rest pose that bends are applied
                            // to.
                            baseBoneTransforms_[i] = bone.Transformation;
                        }

                        foreach (SpatialObject child in bone.Children)
                        {
                            // Children sitting on the joint's origin are skipped because they
                            // would give a length of 0.
                            if (child.Position != Vector3.Zero)
                            {
                                boneLengths_[i] = (child.WorldPosition - bone.WorldPosition).Magnitude;
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}

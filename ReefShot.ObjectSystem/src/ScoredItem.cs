/*
 * Rates how well a photo from a still camera captures this component's game object, and draws
 * editor helpers for the scoring setup. GetFieldScore scores 1 to 3 by distance. That distance is
 * scaled by zoom against ScoredDistance, and the score drops to 0 unless the object faces within
 * the ScoredAngle cone and the whole scored box lies inside the camera frustum. GetRating then
 * zeroes the score when a ray cast finds the box center blocked, and adds focus bonuses. IsInFrame
 * and IsActiveTask answer framing and task-matching questions. Each query's parameterless overload
 * looks up the camera or LevelManager in the game world, passing null when there is no world.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Engine;
using Engine.Physics;
using Engine.Framework;
using Engine.Math;
using Engine.Graphics;
using Engine.Imaging;
using Engine.ObjectSystem;

namespace ReefShot.ObjectSystem
{
    [GameObjectComponent]
    public class ScoredItem : Engine.ObjectSystem.Component
    {
        /// <summary>
        /// Category and mask handed to the physics ray cast in IsCovered.
        /// </summary>
        private const CollisionCategories collisionCategory_ = CollisionCategories.Category4;
        private const CollisionCategories collisionMask_ = CollisionCategories.Category1;

        /// <summary>
        /// The full-circle default makes GetFieldScore skip its facing test, so the object scores
        /// from any direction.
        /// </summary>
        private float scoredAngle_ = 2f * (float)System.Math.PI;
        /// <summary>
        /// Zero by default, and GetFieldScore returns 0 for every shot until this is set positive.
        /// </summary>
        private float scoredDistance_;
        /// <summary>
        /// Given in object-local space and transformed by GameObject.Transformation wherever it is
        /// used.
        /// </summary>
        private Vector3 scoredBoxCenter_;
        /// <summary>
        /// Full extents, halved into half-dimensions by ScoredBox; a zero vector disables framing,
        /// field scoring and the box helper.
        /// </summary>
        private Vector3 scoredBoxDimensions_;
        private bool active_ = true;


        [Category("Score")]
        [Editor("Gde.Controls.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeConverter(typeof(DegreeConverter))]
        [FullAngle]
        public float ScoredAngle
        {
            get { return scoredAngle_; }
            // Clamped to 0..2π, so 7 becomes 2π and -1 becomes 0.
            set { scoredAngle_ = Functions.Clamp(value, 0, 2f * (float)System.Math.PI); }
        }

        [Category("Score")]
        public float ScoredDistance
        {
            get { return scoredDistance_; }
            // Negative input becomes 0, which turns field scoring off.
            set { scoredDistance_ = System.Math.Max(value, 0); }
        }

        [Category("Score")]
        public Vector3 ScoredBoxCenter
        {
            get { return scoredBoxCenter_; }
            set { scoredBoxCenter_ = value; }
        }

        [Category("Score")]
        public Vector3 ScoredBoxDimensions
        {
            get { return scoredBoxDimensions_; }
            set { scoredBoxDimensions_ = value; }
        }

        [Browsable(false)]
        [NonSerializable]
        public Box ScoredBox
        {
            // Builds a new box on each call with identity basis, so any rotation comes only from
            // the object transform; it stays in local space while detached.
            get
            {
                var result = new Box(
                    scoredBoxCenter_, Matrix3.Identity, scoredBoxDimensions_ * 0.5f);
                if (GameObject != null)
                    result.Transform(GameObject.Transformation);
                return result;
            }
        }

        [Category("Activation")]
        [Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool Active { get { return active_; } set { active_ = value; } }

        public void Activate()
        {
            Active = true;
        }

        public void Deactivate()
        {
            Active = false;
        }

        public bool IsActiveTask()
        {
            return IsActiveTask(GameWorld != null ?
                GameWorld.Components.OfType<LevelManager>() : null);
        }

        public bool IsActiveTask(LevelManager levelManager)
        {
            // Needs the component active and a non-empty prefab name, then returns at the first
            // uncompleted active task with the same prefab name.
            if (Active && levelManager != null && GameObject != null &&
                !string.IsNullOrEmpty(GameObject.PrefabName))
            {
                foreach (var task in levelManager.ActiveTasks)
                {
                    if (!task.IsCompleted && task.PrefabName == GameObject.PrefabName)
                        return true;
                }
            }
            return false;
        }

        public bool IsInFrame()
        {
            return IsInFrame(GameWorld != null ?
                GameWorld.GameObjects.FindComponentByType<StillCamera>() : null);
        }

        public bool IsInFrame(StillCamera stillCamera)
        {
            if (GameObject == null || stillCamera == null)
                return false;

            // A zero-size box can never count as framed.
            if (ScoredBoxDimensions.Magnitude == 0f)
                return false;

            var box = ScoredBox;
            var frustum = stillCamera.Camera.Frustum;

            // Cheap sphere-against-sphere rejection first; only overlapping spheres reach the
            // exact frustum-box test that decides.
            if (!frustum.GetCircumscribedSphere().TestIntersection(box.GetCircumscribedSphere()))
                return false;

            return frustum.TestIntersection(box);
        }

        public bool IsCovered()
        {
            return IsCovered(GameWorld != null ?
                GameWorld.GameObjects.FindComponentByType<StillCamera>() : null);
        }

        public bool IsCovered(StillCamera stillCamera)
        {
            // Only objects with a FishBehavior sibling can be covered; all others report
            // uncovered.
            if (stillCamera != null && GameObject != null && GameWorld != null &&
                Siblings.ContainsItemOfType<FishBehavior>())
            {
                var camera = stillCamera.Camera;

                var cameraPosition = camera.WorldPosition;
                // The ray aims at the box center in world space, not at the object origin.
                var targetPosition =
                    Vector3.Transform(scoredBoxCenter_, GameObject.Transformation);

                ContactPoint coveredPoint;
                // Any non-null hit on the segment from the camera to the box center means the line
                // of sight is blocked.
                if (GameWorld.PhysicsRayCaster.Cast(cameraPosition, targetPosition, GameObject,
                    collisionCategory_, collisionMask_, out coveredPoint) != null)
                {
                    return true;
                }
            }

            return false;
        }

        public int GetFieldScore()
        {
            return GetFieldScore(GameWorld != null ?
                GameWorld.GameObjects.FindComponentByType<StillCamera>() : null);
        }

        public int GetFieldScore(StillCamera stillCamera)
        {
            if (GameObject == null || stillCamera == null)
                return 0;

            var camera = stillCamera.Camera;

            // Reference zoom total; dividing by the live ZoomFactor below makes zooming in act
            // like moving closer.
            var originalTotalZoomFactor = stillCamera.ReferenceZoomFactor * stillCamera.ScreenRatio;

            if (scoredDistance_ <= 0f)
                return 0;

            var objectPosition = Vector3.Transform(scoredBoxCenter_, GameObject.Transformation);

            // Splits ScoredDistance into thirds. With scoredDistance 30 and zoom equal to
            // reference, a distance of 25 gives ceil(2.5)=3 and score 1, 8 gives ceil(0.8)=1 and
            // score 3, and 31 gives 4 and scores 0. The floor of 1 keeps very close shots at the
            // top band.
            var rating = System.Math.Max(1f, (float)System.Math.Ceiling(
                3f * Vector3.Distance(objectPosition, camera.WorldPosition) * originalTotalZoomFactor /
                (scoredDistance_ * camera.ZoomFactor)));
            if (rating > 3f)
            {
                if (Debug.Category == DebugCategory.Rating) Debug.WriteLine(
                    "{0} rating=0", GameObject.Name);
                return 0;
            }
            // Maps rating 1..3 onto score 3..1.
            var result = 4 - (int)rating;

            if (scoredAngle_ < 2f * (float)System.Math.PI)
            {
                // Moves the object's third orientation axis into camera space and drops its Y
                // part, so only horizontal facing counts.
                var objectZ = GameObject.Orientation[2];
                objectZ.Transform(camera.InverseWorldTransformation.Basis);
                objectZ.Y = 0f;
                objectZ.Normalize();
                // With scoredAngle π/2, the half angle is 45° and cos is about 0.707, so
                // -objectZ.Z must reach 0.707 or the shot scores 0.
                if (-objectZ.Z < System.Math.Cos(0.5f * scoredAngle_))
                {
                    if (Debug.Category == DebugCategory.Rating) Debug.WriteLine(
                        "{0} rating=0", GameObject.Name);
                    return 0;
                }
            }

            // Checked after the distance and angle tests, so a zero box still scores 0.
            if (ScoredBoxDimensions.Magnitude == 0f)
                return 0;

            var box = ScoredBox;
            var vertices = box.GetVertices();

            var halfSpaces = camera.Frustum.GetHalfSpaces();
            // Every one of the 8 box vertices must lie in every frustum half-space, so a partly
            // cropped object scores 0.
            for (var i = halfSpaces.Length - 1; i >= 0; i--)
            {
                for (var j = 0; j < 8; j++)
                {
                    if (!halfSpaces[i].Contains(vertices[j]))
                    {
                        if (Debug.Category == DebugCategory.Rating) Debug.WriteLine(
                            "{0} rating=0", GameObject.Name);
                        return 0;
                    }
                }
            }

            if (Debug.Category == DebugCategory.Rating) Debug.WriteLine(
                "{0} rating={1}", GameObject.Name, result);
            return result;
        }

        public int GetRating(bool perfectFocus)
        {
            return GetRating(GameWorld != null ?
                GameWorld.GameObjects.FindComponentByType<StillCamera>() : null,
                perfectFocus);
        }

        /// <summary>
        /// Starts from GetFieldScore and returns 0 if that is 0 or the box is covered. It adds 1 in
        /// Auto or Manual focus when the box straddles the view axis, and 1 more in Manual with
        /// perfectFocus, for at most 5.
        /// </summary>
        public int GetRating(StillCamera stillCamera, bool perfectFocus)
        {
            if (stillCamera == null)
                return 0;

            var result = GetFieldScore(stillCamera);
            if (result <= 0)
                return 0;

            if (IsCovered(stillCamera))
                return 0;

            if (stillCamera.FocusMode == FocusMode.Auto ||
                stillCamera.FocusMode == FocusMode.Manual)
            {
                var boxDimensions = ScoredBoxDimensions;
                if (boxDimensions.Magnitude > 0f)
                {
                    var box = ScoredBox;
                    // In camera space, X and Y of 0 mark the view axis, so an AABB spanning 0 on
                    // both means the axis passes through the box.
                    box.Transform(stillCamera.Camera.InverseWorldTransformation);

                    var aabb = AxisAlignedBox.FromBox(box);
                    if (aabb.Minimum.X < 0f && aabb.Maximum.X > 0f &&
                        aabb.Minimum.Y < 0f && aabb.Maximum.Y > 0f)
                    {
                        result++;
                    }
                }
            }
            if (stillCamera.FocusMode == FocusMode.Manual)
            {
                if (perfectFocus)
                    result++;
            }
            return result;
        }

        /// <summary>
        /// Draws only while attached: a translucent box with outline, then the distance and angle
        /// wedges.
        /// </summary>
        protected override void OnDrawHelper(RenderEventArgs e)
        {
            base.OnDrawHelper(e);

            if (GameObject != null)
            {
                if (scoredBoxDimensions_.Magnitude > 0f)
                {
                    var color = new Color4(0.9f, 0.5f, 0.9f, 0.25f);
                    var colorOutline = new Color4(0.9f, 0.5f, 0.9f, 0.5f);

                    var box = ScoredBox;

                    e.Renderer.DrawBox(
                        box.Basis, box.Center, box.HalfDimensions, e.Camera,
                        false, color);
                    e.Renderer.DrawBoxOutline(
                        box.Basis, box.Center, box.HalfDimensions, e.Camera,
                        colorOutline);
                }
                if (scoredDistance_ > 0f && scoredAngle_ > 0f)
                {
                    // Three wedges at one, two and three thirds of ScoredDistance, matching the
                    // three distance bands in GetFieldScore.
                    for (var i = 0; i < 3; i++)
                    {
                        var color = new Color4(0.9f, 0.9f, 0.5f, 0.075f);
                        var colorOutline = new Color4(0.9f, 0.9f, 0.5f, 0.1f);

                        var distance = scoredDistance_ * (i + 1) / 3f;
                        // About 20 chunks per full circle; π gives 10, and a very small angle
                        // rounds to 0 so no arc is drawn.
                        var numberOfChunks = (int)System.Math.Round(
                            scoredAngle_ * 20f / (2f * (float)System.Math.PI));
                        // Offset angle θ maps to (sin θ, 0, -cos θ), so θ=0 points along local -Z.
                        // Starting at half the excluded arc centres the wedge on local +Z, and π/2
                        // spans from 3π/4 to -3π/4.
                        var angle = Functions.ApproxEquals(scoredAngle_, 2f * (float)System.Math.PI) ?
                            0f : 0.5f * (2f * (float)System.Math.PI - scoredAngle_);

                        var previousOffset = new Vector3(
                            distance * (float)System.Math.Sin(angle), 0f,
                            -distance * (float)System.Math.Cos(angle));
                        for (var j = 1; j <= numberOfChunks; j++)
                        {
                            // The last chunk ends exactly at -angle, closing the arc without
                            // accumulated rounding.
                            var testAngle = j == numberOfChunks ?
                                -angle : angle + scoredAngle_ * j / numberOfChunks;
                            var offset = new Vector3(
                                distance * (float)System.Math.Sin(testAngle), 0f,
                                -distance * (float)System.Math.Cos(testAngle));

                            // Each chunk is a triangle fanned from the object origin plus an
                            // outline edge along the arc.
                            var objectPosition = GameObject.Transformation.Origin;
                            var vertex1 = Vector3.Transform(offset, GameObject.Transformation);
                            var vertex2 = Vector3.Transform(previousOffset, GameObject.Transformation);

                            e.Renderer.DrawTriangle(
                                objectPosition, vertex1, vertex2, e.Camera,
                                true, color);
                            e.Renderer.DrawLine(
                                vertex1, vertex2, e.Camera,
                                colorOutline);

                            previousOffset = offset;
                        }
                        // A partial arc also gets its two bounding radii drawn from the origin.
                        if (!Functions.ApproxEquals(scoredAngle_, 2f * (float)System.Math.PI))
                        {
                            var vertex1Offset = new Vector3(
                                distance * (float)System.Math.Sin(angle), 0f,
                                -distance * (float)System.Math.Cos(angle));
                            var vertex2Offset = new Vector3(
                                distance * (float)System.Math.Sin(-angle), 0f,
                                -distance * (float)System.Math.Cos(-angle));

                            var objectPosition = GameObject.Transformation.Origin;
                            var vertex1 = Vector3.Transform(vertex1Offset, GameObject.Transformation);
                            var vertex2 = Vector3.Transform(vertex2Offset, GameObject.Transformation);

                            e.Renderer.DrawLine(
                                objectPosition, vertex1, e.Camera,
                                colorOutline);
                            e.Renderer.DrawLine(
                                objectPosition, vertex2, e.Camera,
                                colorOutline);
                        }
                    }
                }
            }
        }
    }
}

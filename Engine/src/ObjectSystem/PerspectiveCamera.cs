/*
 * Wraps a graphics Camera as this component's spatial object and mirrors its projection settings
 * in cached fields, reading each one back from the camera on get. The camera joins the scene's
 * camera list when the component enters a game world, leaves it on exit, and can claim the scene's
 * active camera. A target game object is kept both by reference and by Guid, so it can be resolved
 * after loading. UpdateTarget aims at that target on world change, on load, in late update and
 * after each animation starts. Tracking and orbit animations move the game object in OnUpdate
 * until they report completion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Engine.Graphics;
using Engine.Math;
namespace Engine.ObjectSystem
{
	///<summary></summary>
	public class PerspectiveCamera : SpatialComponent
	{
        /// <summary>
        /// Camera created in the constructor and disposed in Dispose after it leaves the scene;
        /// null after disposal.
        /// </summary>
        private Camera camera_ = null;
        /// <summary>
        /// Resolved cache of the target; targetGuid_ is the persisted identity, and the Target
        /// getter looks the object up again by it whenever this is null.
        /// </summary>
        private GameObject target_ = null;
        
        /// <summary>
        /// Current tracking or orbit animation, or null when none is running.
        /// </summary>
        private CameraAnimation animation_ = null;

        /// <summary>
        /// Desired active state; while in a world, the Active getter replaces it with whether the
        /// scene's active camera is this camera.
        /// </summary>
        private bool active_ = true;
        private Guid targetGuid_ = Guid.Empty;
        private float zoomFactor_ = 3.2f;
        private float aspectRatio_ = 1.0f;
        /// <summary>
        /// fov_.X is recomputed in the constructor; fov_.Y keeps this initial value until
        /// ZoomFactor or VerticalFieldOfView is set, or VerticalFieldOfView is read.
        /// </summary>
        private Vector2 fov_ = new Vector2(0.6057697f, 0.6057697f);
        private float nearClipPlane_ = 1.0f;
        private float farClipPlane_ = 1000;
        

		///<summary></summary>
		public PerspectiveCamera()
		{
            // Set up perspective projection and override the spatial object
            aspectRatio_ = (float)Engine.Framework.Project.Configuration.AspectRatio;
            // Horizontal angle from zoom and aspect is 2*atan(aspect/zoom). With zoom 2 and aspect
            // 2 this is 2*atan(1), about 1.571 radians.
            this.fov_.X = (float)(2*System.Math.Atan2(1, zoomFactor_ / aspectRatio_));
            camera_ = new Camera("PerspectiveCamera.Camera");
            // The camera becomes the spatial object before its settings are pushed, and
            // RaiseSpatialObjectChangedEvent then announces the replacement.
            this.SpatialObject = camera_;
            camera_.ZoomFactor = zoomFactor_;
            camera_.AspectRatio = aspectRatio_;
            camera_.NearClipPlane = nearClipPlane_;
            camera_.FarClipPlane = farClipPlane_;
            this.RaiseSpatialObjectChangedEvent();
		}

		///<summary></summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(camera_ != null)
				{
					// Removed from the scene before disposal, so the scene's camera list does not
					// keep a disposed camera.
					if(this.GameWorld != null)
						this.GameWorld.Scene.Cameras.Remove(camera_);
					camera_.Dispose();
					camera_ = null;
				}
                target_ = null;
                animation_ = null;
			}
			base.Dispose(disposing);
		}


        ///<summary></summary>
        [Category("Activation")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public bool Active
        {
            get
            {
                if(this.GameWorld != null)
                {
                    // In a world the scene decides: the cached flag is overwritten with whether
                    // this camera is the scene's active one.
                    active_ = (this.GameWorld.Scene.ActiveCamera == camera_);
                }
                return active_;
            }
            set
            {
                active_ = value;

                // Setting false only records the flag and does not switch the scene to another
                // camera. Outside a world, a true flag is applied later by OnGameWorldChanged.
                if(this.GameWorld != null && active_)
                {
                    this.GameWorld.Scene.ActiveCamera = camera_;
                }
            }
        }


        ///<summary></summary>
        [Browsable(false)]
        [Framework.NonSerializable]
        public Camera Camera
        {
            get
            {
                return camera_;
            }
        }


        ///<summary></summary>
        [Framework.NonSerializable]
        [Browsable(false)]
        public ViewFrustum ViewFrustum
        {
            get
            {
                return camera_.ViewFrustum;
            }
        }


        ///<summary></summary>
        [Category("Transformation")]
        [TypeConverter(typeof(GameObjectNameConverter))]
        [DisplayName("Target")]
        [Framework.NonSerializable]
        public string TargetName
        {
            get
            {
                GameObject target = this.Target;

                return (target != null ? target.Name : null);
            }
            set
            {
                // A name is resolved only while in a world; a null name, or no world, clears the
                // target.
                target_ = (value != null && this.GameWorld != null ? this.GameWorld.GameObjects.TryGetNamedItem(value) : null);
                // The Guid is what persists, since this property and Target are marked
                // non-serializable.
                targetGuid_ = (target_ != null ? target_.Guid : Guid.Empty);
                UpdateTarget();
            }
        }

        ///<summary></summary>
        [Browsable(false)]
        [Framework.NonSerializable]
        public GameObject Target
        {
            get
            {
                // Lazy lookup: after loading, or after TargetGuid is set, only the Guid is known,
                // and the object is found by it once a world is present.
                if(target_ == null && targetGuid_ != Guid.Empty && this.GameWorld != null)
                {
                    target_ = this.GameWorld.GameObjects.TryGetItemOfGuid(targetGuid_);
                }
                // A disposed target is reported as null but stays cached in target_.
                return (target_ != null && !target_.IsDisposed ? target_ : null);
            }
            set
            {
                target_ = value;
                targetGuid_ = (value != null ? value.Guid : Guid.Empty);
                UpdateTarget();
            }
        }


        ///<summary></summary>
        [Browsable(false)]
        [DefaultValue(typeof(Guid), "00000000-0000-0000-0000-000000000000")]
        public Guid TargetGuid
        {
            get
            {
                return targetGuid_;
            }
            set
            {
                // Dropping the cached reference forces the next Target read to look the object up
                // by this Guid.
                target_ = null;
                targetGuid_ = value;
                UpdateTarget();
            }
        }


        ///<summary></summary>
        [Category("Field of View")]
        [RefreshProperties(RefreshProperties.All)]
        public float ZoomFactor
        {
            get
            {
                zoomFactor_ = camera_.ZoomFactor;
                return zoomFactor_;
            }
            set
            {
                // Zoom is kept at least float.Epsilon, so zero or negative input never reaches the
                // camera. Both angles follow from it: vertical is 2*atan(1/zoom), so zoom 1 gives
                // about 1.571 radians; with aspect 2 the horizontal angle becomes 2*atan(2), about
                // 2.214.
                zoomFactor_ = System.Math.Max(value, float.Epsilon);
                fov_.X = (float)(2 * System.Math.Atan2(1, zoomFactor_ / aspectRatio_));
                fov_.Y = (float)(2 * System.Math.Atan2(1, zoomFactor_));
                camera_.ZoomFactor = zoomFactor_;
            }
        }


		///<summary></summary>
		[Category("Field of View")]
        [RefreshProperties(RefreshProperties.All)]
		public float AspectRatio
		{
			get
			{
				aspectRatio_ = camera_.AspectRatio;
				return aspectRatio_;
			}
			set
			{
				// Only the horizontal angle depends on the aspect ratio, so fov_.Y is left
				// unchanged.
				aspectRatio_ = value;
                fov_.X = (float)(2 * System.Math.Atan2(1, zoomFactor_ / aspectRatio_));
				camera_.AspectRatio = aspectRatio_;
			}
		}


        ///<summary></summary>
        [Framework.NonSerializable]
        [Category("Field of View")]
        [TypeConverter(typeof(DegreeConverter))]
        public float HorizontalFieldOfView
        {
            get
            {
                // Read-only here; the horizontal angle changes only through zoom, aspect ratio or
                // vertical field of view.
                fov_.X = camera_.HorizontalFieldOfView;
                return fov_.X;
            }
        }


		///<summary></summary>
		[Category("Field of View")]
        [RefreshProperties(RefreshProperties.All)]
        [TypeConverter(typeof(DegreeConverter))]
		[Framework.NonSerializable]
		[ValueRange(1f, 179f, Degrees = true)]
		[Editor("Gde.Editors.NumberEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public float VerticalFieldOfView
		{
			get
			{
				fov_.Y = camera_.VerticalFieldOfView;
				return fov_.Y;
			}
			set
			{
                // The value is in radians, with DegreeConverter handling display. Zoom inverts the
                // formula, 1/tan(v/2), so about 1.571 radians gives zoom 1. The camera receives
                // the angle itself, not the zoom.
                zoomFactor_ = (float)(1.0 / System.Math.Tan(value * 0.5));
                fov_.X = (float)(2 * System.Math.Atan2(1, zoomFactor_ / aspectRatio_));
                fov_.Y = value;
				camera_.VerticalFieldOfView = fov_.Y;
			}
		}


        ///<summary></summary>
        [Category("Field of View")]
        public float NearClipPlane
        {
            get
            {
                nearClipPlane_ = camera_.NearClipPlane;
                return nearClipPlane_;
            }
            set
            {
                nearClipPlane_ = value;
                camera_.NearClipPlane = nearClipPlane_;
            }
        }


        ///<summary></summary>
        [Category("Field of View")]
        public float FarClipPlane
        {
            get
            {
                farClipPlane_ = camera_.FarClipPlane;
                return farClipPlane_;
            }
            set
            {
                farClipPlane_ = value;
                camera_.FarClipPlane = farClipPlane_;
            }
        }


        ///<summary></summary>
        public void Activate()
        {
            Active = true;
        }


        ///<summary></summary>
        public void ApplySpringDamper(Vector3 position, Vector3 targetPosition, float springConstant, float dampingCoefficient, float elapsedTime)
        {
            // Does nothing without a game object. Position and aim each take one spring-damper
            // step per call, so callers run it once per frame with that frame's elapsed time.
            if(GameObject != null)
            {
                //Spring damper
                if(GameObject.Position.ApproxEquals(position))
                    GameObject.Position = position;
                else
                    GameObject.Position += SpringDamper(GameObject.Position, GameObject.Velocity, position, springConstant, dampingCoefficient, elapsedTime);

                // Turn towards target
                Vector3 vcp = new Line(GameObject.Position, Vector3.Normalize(GameObject.Forward)).GetPointClosestTo(targetPosition);
                // vcp is the point on the current line of sight nearest the target; when it
                // already matches the target, the camera faces the target directly.
                if(vcp.ApproxEquals(targetPosition))
                    GameObject.Orientation = Matrix3.Rotation(YawPitchRoll.FromForward(targetPosition - GameObject.Position));
                else
                {
                    // The sight point is treated as at rest, so only the spring term moves it
                    // toward the target; the camera then faces that nudged point and turns
                    // gradually.
                    Vector3 vel_0 = Vector3.Zero;
                    // SpringDamper returns a displacement, dir*(-k*dist - c*dot(dir, v))*dt, where
                    // dir points from the rest point to the position. For example, point (10,0,0),
                    // rest at the origin, v 0, k 2 and dt 0.1 give (-2,0,0), which moves the point
                    // to (8,0,0).
                    vcp += SpringDamper(vcp, vel_0, targetPosition, springConstant, dampingCoefficient, elapsedTime);
                    GameObject.Orientation = Matrix3.Rotation(YawPitchRoll.FromForward(vcp - GameObject.Position));
                }
            }
        }


        ///<summary></summary>
        public void Track(Vector3 startPosition, Vector3 endPosition, float duration)
        {
            // Create camera animation
            float time = (GameWorld != null ? GameWorld.Time : 0);
            // Start time comes from the world clock, or 0 without a world. The first Update
            // applies the start immediately. A false result, such as for a duration of 0 or less,
            // discards the animation after it has snapped to its end.
            animation_ = new TrackingAnimation(startPosition, endPosition, time, duration);
            if(!animation_.Update(GameObject, Target, time)) animation_ = null;
            UpdateTarget();
        }


		///<summary></summary>
		public void Orbit(Vector3 startPosition, Vector3 endPosition, float duration)
		{
			// Create camera animation
            float time = (GameWorld != null ? GameWorld.Time : 0);
            GameObject target = Target;
			// Pivot fallback is the target's position, else the camera's own position, else the
			// origin. Start and end rotations face from each given position toward that pivot, and
			// the distances are measured to it.
			Vector3 targetPosition = (target != null ? target.Position : (GameObject != null ? GameObject.Position : Vector3.Zero));
			animation_ = new OrbitAnimation(
				YawPitchRoll.FromForward(targetPosition - startPosition), YawPitchRoll.FromForward(targetPosition - endPosition),
				targetPosition, Vector3.Distance(startPosition, targetPosition), Vector3.Distance(endPosition, targetPosition),
				time, duration);
			if(!animation_.Update(GameObject, Target, time)) animation_ = null;
            UpdateTarget();
		}


        ///<summary></summary>
        public void Orbit(Vector3 startPosition, Vector3 endPosition, Vector3 targetPosition, float duration)
        {
            // Create camera animation
            float time = (GameWorld != null ? GameWorld.Time : 0);
            // The explicit pivot is stored, but OrbitAnimation.Update still follows the live
            // Target when one is set.
            animation_ = new OrbitAnimation(
                YawPitchRoll.FromForward(targetPosition - startPosition), YawPitchRoll.FromForward(targetPosition - endPosition),
                targetPosition, Vector3.Distance(startPosition, targetPosition), Vector3.Distance(endPosition, targetPosition),
                time, duration);
            if(!animation_.Update(GameObject, Target, time)) animation_ = null;
            UpdateTarget();
        }


		///<summary></summary>
		public void Orbit(YawPitchRoll startRotation, YawPitchRoll endRotation, float duration)
		{
			// Create camera animation
            float time = (GameWorld != null ? GameWorld.Time : 0);
            Vector3 position = (GameObject != null ? GameObject.Position : Vector3.Zero);
            GameObject target = Target;
			Vector3 targetPosition = (target != null ? target.Position : position);
			// Keeps the current distance for the whole orbit; without a target the pivot is the
			// camera's own position, so the distance is 0.
			float distance = Vector3.Distance(position, targetPosition);
            animation_ = new OrbitAnimation(startRotation, endRotation, targetPosition, distance, distance, time, duration);
            if(!animation_.Update(GameObject, Target, time)) animation_ = null;
            UpdateTarget();
		}


        ///<summary></summary>
        public void Orbit(YawPitchRoll startRotation, YawPitchRoll endRotation, float startDistance, float endDistance, float duration)
        {
            // Create camera animation
            float time = (GameWorld != null ? GameWorld.Time : 0);
            GameObject target = Target;
            Vector3 targetPosition = (target != null ? target.Position : (GameObject != null ? GameObject.Position : Vector3.Zero));
            animation_ = new OrbitAnimation(startRotation, endRotation, targetPosition, startDistance, endDistance, time, duration);
            if(!animation_.Update(GameObject, Target, time)) animation_ = null;
            UpdateTarget();
        }


        ///<summary></summary>
        public void Orbit(YawPitchRoll startRotation, YawPitchRoll endRotation, Vector3 targetPosition, float duration)
        {
            // Create camera animation
            float time = (GameWorld != null ? GameWorld.Time : 0);
            var position = (GameObject != null ? GameObject.Position : Vector3.Zero);
            float distance = Vector3.Distance(position, targetPosition);
            animation_ = new OrbitAnimation(startRotation, endRotation, targetPosition, distance, distance, time, duration);
            if(!animation_.Update(GameObject, Target, time)) animation_ = null;
            UpdateTarget();
        }


        ///<summary></summary>
        public void Orbit(YawPitchRoll startRotation, YawPitchRoll endRotation, Vector3 targetPosition, float startDistance, float endDistance, float duration)
        {
            // Create camera animation
            float time = (GameWorld != null ? GameWorld.Time : 0);
            animation_ = new OrbitAnimation(startRotation, endRotation, targetPosition, startDistance, endDistance, time, duration);
            if(!animation_.Update(GameObject, Target, time)) animation_ = null;
            UpdateTarget();
        }


        ///<summary></summary>
        protected override void OnGameWorldChanging(EventArgs e)
        {
            base.OnGameWorldChanging(e);

            if(this.GameWorld != null)
            {
                // Runs before the world changes, so the camera leaves the old world's scene.
                this.GameWorld.Scene.Cameras.Remove(camera_);
            }
        }


        ///<summary></summary>
        protected override void OnGameWorldChanged(EventArgs e)
        {
            if(this.GameWorld != null)
            {
                // Joins the new scene and takes over as active camera if the flag is set,
                // including a true value set while outside a world.
                this.GameWorld.Scene.Cameras.Add(camera_);

                if(active_)
                {
                    this.GameWorld.Scene.ActiveCamera = camera_;
                }
            }

            // Target lookup by Guid needs a world, so aiming is retried after each world change.
            UpdateTarget();

            base.OnGameWorldChanged(e);
        }


		///<summary></summary>
		protected override void OnLoad(LoadEventArgs e)
		{
			base.OnLoad(e);
			
			UpdateTarget();
		}


		///<summary></summary>
		protected override void OnUpdate(Framework.UpdateEventArgs e)
		{
			// After the base update, the running animation advances; once Update reports it is
			// outside its time window, the animation is dropped with its final frame already
			// applied.
			base.OnUpdate(e);

			// Animate camera
			if(animation_ != null && !animation_.Update(GameObject, Target, e.Time)) animation_ = null;
		}


		///<summary></summary>
		protected override void OnLateUpdate(Framework.UpdateEventArgs e)
		{
			base.OnLateUpdate(e);

			// Aiming runs in the late update phase, after the position changes made in OnUpdate.
			UpdateTarget();
		}


		///<summary></summary>
		private void UpdateTarget()
		{
			GameObject target = Target;
			if(target != null && GameObject != null)
			{
                // A target that is the camera's own game object makes it face the world origin
                // rather than its own position, which would give a zero direction.
                var targetPosition = (target != GameObject ? target.Position : Vector3.Zero);
                GameObject.Orientation = Matrix3.Rotation(YawPitchRoll.FromForward(targetPosition - GameObject.Position));
			}
		}
		
		
		///<summary></summary>
		private static Vector3 SpringDamper(Vector3 position, Vector3 velocity, Vector3 restPosition, float springConstant, float dampingCoefficient, float elapsedTime)
		{
			// Calculate direction to move in
			Vector3 direction = Vector3.Normalize(position - restPosition);

			// Calculate magnitude to move by
			float magnitude = (-springConstant * (position - restPosition).Magnitude) - (dampingCoefficient * Vector3.Dot(direction, velocity));
			
			// Return force vector
			return (direction * (magnitude * elapsedTime));
		}

		#region Nested type: CameraAnimation 

		///<summary></summary>
		private abstract class CameraAnimation
		{
            /// <summary>
            /// With the parameterless constructor, the start time stays at positive infinity and
            /// the duration at 0.
            /// </summary>
            private float startTime_ = float.PositiveInfinity;
            private float duration_;

			///<summary></summary>
			public CameraAnimation()
			{}

			///<summary></summary>
			public CameraAnimation(float startTime, float duration)
			{
				startTime_ = startTime;
				duration_ = duration;
			}


            ///<summary></summary>
            public float StartTime
            {
                get
                {
                    return startTime_;
                }
            }


            ///<summary></summary>
            public float Duration
            {
                get
                {
                    return duration_;
                }
            }


			///<summary></summary>
			public abstract bool Update(GameObject camera, GameObject target, float time);
		}

		#endregion

		#region Nested type: TrackingAnimation 

		///<summary></summary>
		private class TrackingAnimation : CameraAnimation
		{
			private Vector3 startPosition_;
			private Vector3 endPosition_;
			
			///<summary></summary>
            public TrackingAnimation(Vector3 startPosition, Vector3 endPosition, float startTime, float duration)
				: base(startTime, duration)
			{
				startPosition_ = startPosition;
				endPosition_ = endPosition;
			}


			///<summary></summary>
			public override bool Update(GameObject camera, GameObject target, float time)
			{
				// Update camera
				float factor = (Duration > 0 ? Functions.Clamp((time - StartTime) / Duration, 0, 1) : 1);
				// factor is clamped progress, and a duration of 0 or less jumps straight to the
				// end. For example, with start 10 and duration 4, time 12 gives 0.5, the midpoint.
				// Update returns true only within start to start plus duration, so at time 15 the
				// end position is applied and the animation is then dropped.
				camera.Position = Vector3.Lerp(startPosition_, endPosition_, factor);

				// Return whether complete or not
				return (Duration > 0 && time >= StartTime && time <= StartTime + Duration);
			}
		}

		#endregion

		#region Nested type: OrbitAnimation 

		///<summary></summary>
		private class OrbitAnimation : CameraAnimation
		{
			private YawPitchRoll startRotation_;
			private YawPitchRoll endRotation_;
			private Vector3 targetPosition_;
			private float startDistance_;
			private float endDistance_;
			
			///<summary></summary>
			public OrbitAnimation(YawPitchRoll startRotation, YawPitchRoll endRotation, Vector3 targetPosition, float startDistance, float endDistance, float startTime, float duration):
				base(startTime, duration)
			{
				startRotation_ = startRotation;
				endRotation_ = endRotation;
				targetPosition_ = targetPosition;
				startDistance_ = startDistance;
				endDistance_ = endDistance;
			}


			///<summary></summary>
			public override bool Update(GameObject camera, GameObject target, float time)
			{
				// Update camera
				float factor = (Duration > 0 ? Functions.Clamp((time - StartTime) / Duration, 0, 1) : 1);
				// Yaw, pitch and roll are each interpolated on their own as plain numbers.
				YawPitchRoll rotation = new YawPitchRoll(
					Functions.Lerp(startRotation_.Yaw, endRotation_.Yaw, factor),
					Functions.Lerp(startRotation_.Pitch, endRotation_.Pitch, factor),
					Functions.Lerp(startRotation_.Roll, endRotation_.Roll, factor));
				// A live target overrides the stored pivot, so the orbit follows a moving target.
				Vector3 targetPosition = (target != null ? target.Position : targetPosition_);
				float distance = Functions.Lerp(startDistance_, endDistance_, factor);
				// Places the camera distance units back from the pivot along the rotation's
				// forward direction; forward (0,0,1), distance 5 and pivot at the origin give
				// (0,0,-5). Only position is set here; orientation is left to UpdateTarget.
				camera.Position = targetPosition - (distance * rotation.ToForward());

				// Return whether complete or not
				return (Duration > 0 && time >= StartTime && time <= StartTime + Duration);
			}
		}

		#endregion
	}
}

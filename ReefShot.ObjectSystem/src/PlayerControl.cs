#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using Engine;
using Engine.Audio;
using Engine.Framework;
using Engine.Input;
using Engine.Math;
using Engine.ObjectSystem;

#endregion

///////////////////////////////////////////////////////////////////////////////

namespace ReefShot.ObjectSystem
{
    /// <summary>
    /// Game object component controlling the player's avatar.
    /// </summary>
    [GameObjectComponent]
    public class PlayerControl : Engine.ObjectSystem.Component
    {
        #region Constants

        // Resource paths ------------------------------------------------------
        private static readonly string breathIdleSoundPath_      = "sounds\\breath_idle.wav";
        /// <summary>
        /// These paths are also preloaded in OnLoad, so renaming one here covers both places.
        /// </summary>
        private static readonly string breathDiveSoundPath_      = "sounds\\breath_dive.wav";
        private static readonly string breathEmergencySoundPath_ = "sounds\\breath_emergency.wav";

        // Fine-tuning factors -------------------------------------------------
        private const float relativeRotationFactor_ = 0.05f;
        /// <summary>
        /// This dead zone is shared by the thrust axes and the absolute rotation axes.
        /// </summary>
        private const float absoluteAxisThreshold_  = 0.2f;
        /// <summary>
        /// This is a threshold on the normalized TakeShot axis. The trigger counts as pressed at or
        /// below this value.
        /// </summary>
        private const float shotTrigger_            = -0.5f;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayerControl"/> class.
        /// </summary>
        public PlayerControl()
        {
            // All three breath voices loop from the start. UpdateBreathVoice clears and resets
            // Looping to hand over between them.
            breathIdleVoice_ = new Voice(breathIdleSoundPath_);
            breathIdleVoice_.Looping = true;
            breathDiveVoice_ = new Voice(breathDiveSoundPath_);
            breathDiveVoice_.Looping = true;
            breathEmergencyVoice_ = new Voice(breathEmergencySoundPath_);
            breathEmergencyVoice_.Looping = true;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the object and optionally
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing"><see langword="true"/> to release both
        /// managed and unmanaged resources; <see langword="false"/> to release
        /// only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Each voice is detached from the collection that owns it before it is disposed, so no
            // audio environment keeps a disposed voice. The fields are nulled so that a second
            // Dispose skips them.
            if (disposing)
            {
                if (breathEmergencyVoice_ != null)
                {
                    if (breathEmergencyVoice_.HasOwner)
                        breathEmergencyVoice_.Owner.Voices.Remove(breathEmergencyVoice_);
                    breathEmergencyVoice_.Dispose();
                    breathEmergencyVoice_ = null;
                }
                if (breathDiveVoice_ != null)
                {
                    if (breathDiveVoice_.HasOwner)
                        breathDiveVoice_.Owner.Voices.Remove(breathDiveVoice_);
                    breathDiveVoice_.Dispose();
                    breathDiveVoice_ = null;
                }
                if (breathIdleVoice_ != null)
                {
                    if (breathIdleVoice_.HasOwner)
                        breathIdleVoice_.Owner.Voices.Remove(breathIdleVoice_);
                    breathIdleVoice_.Dispose();
                    breathIdleVoice_ = null;
                }
            }

            // The base class is disposed last, after the voices are released.
            base.Dispose(disposing);
        }

        #region Properties

        /// <summary>
        /// Gets or sets tha player's breathing rate (in Liters/minute) in
        /// relative rest, when not moving.
        /// </summary>
        /// <value>The breathing rate for relative rest in Liters/minute.
        /// The default value is 10 Liters/minute.</value>
        [Category("Breathing")]
        [DefaultValue(10.0f)]
        [ReadOnly(true)]
        public float BreathingRateIdle
        {
            get { return breathingRateIdle_; }
            set { breathingRateIdle_ = value; }
        }

        /// <summary>
        /// Gets or sets tha player's breathing rate (in Liters/minute) while
        /// diving, i.e. while moving.
        /// </summary>
        /// <value>The breathing rate for diving in Liters/minute.
        /// The default value is 30 Liters/minute.</value>
        [Category("Breathing")]
        [DefaultValue(30.0f)]
        [ReadOnly(true)]
        public float BreathingRateDive
        {
            get { return breathingRateDive_; }
            set { breathingRateDive_ = value; }
        }

        /// <summary>
        /// Gets or sets tha player's breathing rate (in Liters/minute) while
        /// diving rapidly, i.e. with emergency power on.
        /// </summary>
        /// <value>The breathing rate for rapidly diving in Liters/minute.
        /// The default value is 90 Liters/minute.</value>
        [Category("Breathing")]
        [DefaultValue(90.0f)]
        [ReadOnly(true)]
        public float BreathingRateEmergency
        {
            get { return breathingRateEmergency_; }
            set { breathingRateEmergency_ = value; }
        }

        /// <summary>
        /// Gets the <see cref="Engine.ObjectSystem.Locomotion"/> that defines
        /// the type of forces acting on this component's game object.
        /// </summary>
        /// <value>The <see cref="Locomotion"/> that defines the type of forces
        /// acting on this component's owning game object.</value>
        [Browsable(false)]
        [NonSerializable]
        public Locomotion Locomotion
        {
            // This returns null while the component is not attached to a game object.
            get { return (GameObject != null) ? GameObject.Locomotion : null; }
        }

        /// <summary>
        /// Gets the <see cref="DivingPhysics"/> this component's owning
        /// game object is currently using, if this component's owning game
        /// object is currently using a <see cref="DivingPhysics"/>;
        /// returns <see langword="null"/> otherwise.
        /// </summary>
        /// <value>The <see cref="DivingPhysics"/> this component's owning
        /// game object is currently using, if this component's owning game
        /// object is currently using a <see cref="DivingPhysics"/>;
        /// <see langword="null"/> otherwise.</value>
        [Browsable(false)]
        [NonSerializable]
        public DivingPhysics DivingPhysics
        {
            // This is null when the locomotion is not DivingPhysics. OnUpdate then does nothing
            // but stop the breath sound.
            get { return Locomotion as DivingPhysics; }
        }

        /// <summary>
        /// Gets or sets the force (in Newtons) with which to thrust the owning
        /// game object in the direction this component commands it to move to,
        /// while diving.
        /// </summary>
        /// <value>The force (in Newtons) with which to thrust the owning game
        /// object in the direction this component commands it to move to while
        /// diving. The default value is 200.0f Newtons.</value>
        /// <remarks>Be sure to always use positive values.</remarks>
        /// <seealso cref="EmergencyForce"/>
        [Category("Motion")]
        [DefaultValue(200.0f)]
        [ReadOnly(true)]
        public float DiveForce
        {
            get { return diveForce_; }
            // Negative forces are clamped to zero, so a negative setting stops thrust instead of
            // reversing it.
            set { diveForce_ = Math.Max(value, 0.0f); }
        }

        /// <summary>
        /// Gets or sets the emergency force (in Newtons) with which to thrust
        /// the owning game object in the direction this component commands it
        /// to move to, while moving rapidly.
        /// </summary>
        /// <value>The emergency force (in Newtons) with which to thrust the
        /// owning game object in the direction this component commands it to
        /// move to while diving. The default value is 600.0f Newtons.</value>
        /// <remarks>Be sure to always use positive values.</remarks>
        /// <seealso cref="DiveForce"/>
        [Category("Motion")]
        [DefaultValue(600.0f)]
        [ReadOnly(true)]
        public float EmergencyForce
        {
            get { return emergencyForce_; }
            // The value is clamped at zero, as with DiveForce.
            set { emergencyForce_ = Math.Max(value, 0.0f); }
        }

        /// <summary>
        /// Gets or sets the <see cref="RotationSpeed">RotationSpeed</see> this
        /// component applies to the owning game object's rotation.
        /// </summary>
        /// <value>The absolute rotation speed (i.e. the absolute amount of
        /// rotation) this component applies to the owning game object's
        /// rotation. The default value is 41.8879f.</value>
        /// <remarks>This property must not be negative or
        /// <see langword="Single.NaN"/>, otherwise behaviour is undefined.
        /// </remarks>
        /// <seealso cref="RotationSpeedFactor"/>
        [Category("Rotation")]
        [TypeConverter(typeof(DegreeConverter))]
        [DefaultValue(41.8879f)]
        [ReadOnly(true)]
        public float RotationSpeed
        {
            get { return rotationSpeed_; }
            set { rotationSpeed_ = value; }
        }

        /// <summary>
        /// Gets or sets the factor by which to multiply with the
        /// <see cref="RotationSpeed">RotationSpeed</see> when applying it to
        /// the owning game object's rotation.
        /// </summary>
        /// <value>The factor by which to multiply with the
        /// <see cref="RotationSpeed">RotationSpeed</see> when applying it to
        /// the owning game object's rotation. The default value is 1.0f.
        /// </value>
        /// <seealso cref="RotationSpeed"/>
        [Browsable(false)]
        [NonSerializable]
        public float RotationSpeedFactor
        {
            get { return rotationSpeedFactor_; }
            // Clamping at zero keeps the factor from reversing the rotation direction. A factor of
            // zero disables turning.
            set { rotationSpeedFactor_ = Math.Max(value, 0.0f); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether rotating about the x-axis is
        /// supposed to get inverted (i.e. swapped between model-down and
        /// model-up rotation).
        /// </summary>
        /// <value>Use <see langword="true"/> if the owning game object's
        /// x-axis rotation is to be inverted (i.e. swapped between model-down
        /// and model-up rotation); <see langword="false"/> otherwise.
        /// The default value is <see langword="false"/>.</value>
        /// <remarks>This property is independent of changes to the
        /// <see cref="RotationSpeed"/> property.</remarks>
        [Browsable(false)]
        [NonSerializable]
        public bool YAxisInversion
        {
            get { return yAxisInversion_; }
            set { yAxisInversion_ = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this
        /// <see cref="Component"/> updates and therefore reacts to user input.
        /// </summary>
        /// <value>Use <see langword="true"/> if this <see cref="Component"/>
        /// is to update and therefore react to user input;
        /// use <see langword="false"/> otherwise.
        /// The default value is <see langword="true"/>.</value>
        [DefaultValue(true)]
        [ReadOnly(true)]
        [Editor("Gde.Controls.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
            "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [Category("Control")]
        public bool Enabled
        {
            get { return enabled_; }
            set { enabled_ = value; }
        }

        // Member data ---------------------------------------------------------
        private Voice breathIdleVoice_;
        private Voice breathDiveVoice_;
        private Voice breathEmergencyVoice_;
        /// <summary>
        /// These defaults must match the DefaultValue attributes on the properties.
        /// </summary>
        private float breathingRateIdle_      = 10.0f;
        private float breathingRateDive_      = 30.0f;
        private float breathingRateEmergency_ = 90.0f;
        private float diveForce_ = 200.0f;
        private float emergencyForce_ = 600.0f;
        private float rotationSpeed_ = 41.8879f;
        private float rotationSpeedFactor_ = 1.0f;
        private bool yAxisInversion_ = false;
        private bool enabled_ = true;

        #endregion

        #region Methods

        /// <summary>
        /// Enables this component to update and thus react to input.
        /// </summary>
        public void Enable()
        {
            // Disabling only stops input handling. Breath voices still finish their current cycle
            // through OnUpdate.
            enabled_ = true;
        }

        /// <summary>
        /// Disables this component from updating and thus make it ignore input.
        /// </summary>
        public void Disable()
        {
            enabled_ = false;
        }

        /// <summary>
        /// Determines whether the player's avatar is currently inside
        /// the current POI, i.e. inside the range of its <see cref="Marker"/>.
        /// </summary>
        /// <returns><see langword="true"/> if the player's avatar is inside
        /// the current POI's <see cref="Marker"/>; <see langword="false"/>
        /// otherwise.</returns>
        public bool IsInCurrentPoiRange()
        {
            // Every missing link, whether world, owner, level manager, POI object or marker,
            // yields false instead of throwing.
            if (GameWorld != null && GameObject != null)
            {
                LevelManager levelManager = GameWorld.Components.TryGetItemOfType<LevelManager>();
                if (levelManager != null)
                {
                    GameObject currentPoiObject = levelManager.CurrentPoiObject;
                    if (currentPoiObject != null)
                    {
                        Marker currentPoiMarker = currentPoiObject.Marker;
                        if (currentPoiMarker != null)
                            return currentPoiMarker.IsInRange(GameObject);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether the player's avatar is currently inside
        /// the next POI, i.e. inside the range of its <see cref="Marker"/>.
        /// </summary>
        /// <returns><see langword="true"/> if the player's avatar is inside
        /// the next POI's <see cref="Marker"/>; <see langword="false"/>
        /// otherwise.</returns>
        public bool IsInNextPoiRange()
        {
            if (GameWorld != null && GameObject != null)
            {
                LevelManager levelManager = GameWorld.Components.TryGetItemOfType<LevelManager>();
                if (levelManager != null)
                {
                    GameObject nextPoiObject = levelManager.NextPoiObject;
                    if (nextPoiObject != null)
                    {
                        Marker nextPoiMarker = nextPoiObject.Marker;
                        if (nextPoiMarker != null)
                            return nextPoiMarker.IsInRange(GameObject);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether the player's avatar is currently inside the range
        /// of the <see cref="Marker"/> of the <see cref="GameObject"/> with the
        /// specified <paramref name="name"/>.
        /// </summary>
        /// <param name="name">A <see cref="string"/> specifying the name of the
        /// <see cref="GameObject"/> whose <see cref="Marker"/>'s range to
        /// test.</param>
        /// <returns><see langword="true"/> if the with the specified
        /// <paramref name="name"/>'s <see cref="Marker"/>; <see langword="false"/>
        /// otherwise.</returns>
        public bool IsInMarkerRange(string name)
        {
            if (GameWorld != null && GameObject != null)
            {
                // An unknown name yields false. Only the first object with that name, as returned
                // by TryGetNamedItem, is tested.
                GameObject testGo = GameWorld.GameObjects.TryGetNamedItem(name);
                if (testGo != null)
                {
                    Marker testMarker = testGo.Marker;
                    if (testMarker != null)
                        return testMarker.IsInRange(GameObject);
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether there is any <see cref="GameObject"/> with the
        /// specified <paramref name="name"/> within the specified
        /// <paramref name="distance"/> of the owning <see cref="GameObject"/>.
        /// </summary>
        /// <param name="name">A <see cref="string"/> specifying the name of the
        /// <see cref="GameObject"/> to test.</param>
        /// <param name="distance">The distance.</param>
        /// <returns><see langword="true"/> if any <see cref="GameObject"/> with
        /// the specified <paramref name="name"/> is within the specified
        /// <paramref name="distance"/> of the owning <see cref="GameObject"/>;
        /// <see langword="false"/> otherwise.</returns>
        public bool IsNear(string name, float distance)
        {
            // Without an owning object, this returns false. Otherwise, any neighbor within the
            // radius whose name matches exactly counts.
            return GameObject != null &&
                GameObject.ProximitySensor.IsAnyNeighborWithinRadius(distance,
                go => go.Name == name);
        }

        /// <summary>
        /// Determines whether there is any <see cref="GameObject"/> whose
        /// <see cref="GameObject.PrefabName">PrefabName</see> equals the
        /// specified <paramref name="prefabName"/> within the specified
        /// <paramref name="distance"/> of the owning <see cref="GameObject"/>.
        /// </summary>
        /// <param name="prefabName">A <see cref="string"/> specifying the
        /// <see cref="GameObject.PrefabName">PrefabName</see> to test.</param>
        /// <param name="distance">The distance.</param>
        /// <returns><see langword="true"/> if any <see cref="GameObject"/> with
        /// the specified <paramref name="prefabName"/> is within the specified
        /// <paramref name="distance"/> of the owning <see cref="GameObject"/>;
        /// <see langword="false"/> otherwise.</returns>
        public bool IsNearAnyOf(string prefabName, float distance)
        {
            // This works the same as IsNear, but matches every instance created from the prefab.
            return GameObject != null &&
                GameObject.ProximitySensor.IsAnyNeighborWithinRadius(distance,
                go => go.PrefabName == prefabName);
        }

        #endregion

        // **********
        // Event handling
        // **********

        #region Event handling

        /// <summary>
        /// Called when the value of the <see cref="GameWorld"/> property
        /// changes. This is a preview event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event
        /// data.</param>
        protected override void OnGameWorldChanging(EventArgs e)
        {
            base.OnGameWorldChanging(e);

            // The voices are removed from the world being left, before GameWorld changes.
            // OnGameWorldChanged then adds them to the new world, so they never sit in two audio
            // environments at once.
            if (GameWorld != null)
            {
                GameWorld.AudioEnvironment.Voices.Remove(breathEmergencyVoice_);
                GameWorld.AudioEnvironment.Voices.Remove(breathDiveVoice_);
                GameWorld.AudioEnvironment.Voices.Remove(breathIdleVoice_);
            }
        }

        /// <summary>
        /// Called when the value of the <see cref="GameWorld"/> property
        /// changes. This event is raised after the
        /// <see cref="GameWorldChanging"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event
        /// data.</param>
        protected override void OnGameWorldChanged(EventArgs e)
        {
            base.OnGameWorldChanged(e);

            // The voices are added in the opposite order from their removal in
            // OnGameWorldChanging.
            if (GameWorld != null)
            {
                GameWorld.AudioEnvironment.Voices.Add(breathIdleVoice_);
                GameWorld.AudioEnvironment.Voices.Add(breathDiveVoice_);
                GameWorld.AudioEnvironment.Voices.Add(breathEmergencyVoice_);
            }
        }

        /// <summary>
        /// Called just after this component has been deserialized,
        /// i.e. loaded.
        /// </summary>
        /// <param name="e">A <see cref="LoadEventArgs"/> that contains the
        /// event data.</param>
        protected override void OnLoad(LoadEventArgs e)
        {
            base.OnLoad(e);

            // Preload sounds that may not always be played, to safe loading
            // resources during game play (resulting in stuttering audio).
            if (e.PreloadResources && SoundSystem.Current != null)
            {
                SoundSystem.Current.PreloadSound(breathIdleSoundPath_);
                SoundSystem.Current.PreloadSound(breathDiveSoundPath_);
                SoundSystem.Current.PreloadSound(breathEmergencySoundPath_);
            }
        }

        /// <summary>
        /// Called when this <see cref="Component"/> is started. Typically this
        /// happens when the <see cref="Game.Start">Start</see> method of its
        /// <see cref="GameWorld"/> is invoked or, if the owning
        /// <see cref="GameWorld"/> has already been started, when is is added to
        /// the <see cref="GameWorld"/>'s <see cref="GameWorld.Components">
        /// Components</see> collection.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event
        /// data.</param>
        protected override void OnStart(EventArgs e)
        {
            base.OnStart(e);
        }

        /// <summary>
        /// Called when the game world is updating its state (i.e. game logic).
        /// </summary>
        /// <param name="e">A <see cref="UpdateEventArgs"/> that contains the
        /// event data.</param>
        protected override void OnUpdate(UpdateEventArgs e)
        {
            base.OnUpdate(e);

            // Skip input handling either if this component is disabled or if it
            // does not have a DivingPhysics to apply forces to.
            if (!enabled_ || e.TimeStep <= 0.0f || DivingPhysics == null)
            {
                UpdateBreathVoice(null);
                return;
            }

            // Exit early if the game's over.
            LevelManager levelManager =
                GameWorld.Components.TryGetItemOfType<LevelManager>();
            // After the level is finished, input is ignored, and breathing fades out the same way
            // as when disabled.
            if (levelManager != null && levelManager.IsFinished)
            {
                UpdateBreathVoice(null);
                return;
            }

            // Evaluate key presses to determine thrusting forces -------------
            Vector3 force = Vector3.Zero;
            if (InputHandler.IsButtonDown("Forward"))
                force += GameObject.Forward;
            if (InputHandler.IsButtonDown("Backward"))
                force -= GameObject.Forward;
            if (InputHandler.IsButtonDown("Left"))
                force -= GameObject.Side;
            if (InputHandler.IsButtonDown("Right"))
                force += GameObject.Side;
            if (InputHandler.IsButtonDown("Up"))
                force += Vector3.UnitY;
            float axisLeftRight = InputHandler.GetAxisAbsoluteNormalized("LeftRight");
            float axisForwardBackward = InputHandler.GetAxisAbsoluteNormalized("ForwardBackward");
            // Absolute axis values within 0.2 of zero are treated as noise and ignored. Raising
            // the threshold makes the sticks less sensitive.
            if (!Functions.ApproxEquals(axisLeftRight, 0.0f, absoluteAxisThreshold_))
                force += axisLeftRight * GameObject.Side;
            // The axis is subtracted, so a positive ForwardBackward value pushes the avatar
            // backward.
            if (!Functions.ApproxEquals(axisForwardBackward, 0.0f, absoluteAxisThreshold_))
                force -= axisForwardBackward * GameObject.Forward;

            // Calculate thrusting forces and breathing rate -------------------
            force.Normalize();
            bool emergency = InputHandler.IsButtonDown("Emergency");
            // The Emergency button changes the thrust magnitude and, further down, the breathing
            // rate and breath voice as well.
            force *= emergency ? emergencyForce_ : diveForce_;
            // Debug only: holding left Shift multiplies the thrust a hundredfold, for example 200
            // N becomes 20,000 N.
            if (Project.AllowDebugKeys && InputHandler.IsKeyDown(KeyCode.LeftShift))
                force *= 100.0f;
            // Rates are stored per minute and consumption is applied per second, so the rate is
            // divided by 60. For example, the default dive rate of 30 L/min gives 0.5 L per
            // second. Any nonzero thrust counts as moving, so the idle rate applies only when no
            // direction input survives.
            float breathingRate = ((force != Vector3.Zero) ?
                (emergency ? breathingRateEmergency_ : breathingRateDive_) :
                breathingRateIdle_) / 60.0f;
            // Debug only: holding left Control multiplies gas use a hundredfold.
            if (Project.AllowDebugKeys && InputHandler.IsKeyDown(KeyCode.LeftControl))
                breathingRate *= 100.0f;

            // Apply thrusting forces and decrease air supply -----------------
            DivingPhysics.ApplyGasConsumption(breathingRate, e.TimeStep);
            DivingPhysics.ApplySteeringForce(force, e.TimeStep);

            // Evaluate user input to determine angular forces -----------------
            Vector2 angular = Vector2.Zero;

            // Evaluate angular forces as relative axis values
            float axisYawRel = relativeRotationFactor_ * InputHandler.GetAxisRelative("YawRel");
            float axisPitchRel = relativeRotationFactor_ * InputHandler.GetAxisRelative("PitchRel");
            // Evaluate angular forces as absolute axis values
            float axisYawAbs = InputHandler.GetAxisAbsoluteNormalized("YawAbs");
            float axisPitchAbs = InputHandler.GetAxisAbsoluteNormalized("PitchAbs");
            // Stick input is added on top of relative, mouse-style input, so both can be used at
            // once. The stick uses the same 0.2 dead zone as thrust.
            if (!Functions.ApproxEquals(axisYawAbs, 0.0f, absoluteAxisThreshold_))
                axisYawRel += axisYawAbs;
            if (!Functions.ApproxEquals(axisPitchAbs, 0.0f, absoluteAxisThreshold_))
                axisPitchRel += axisPitchAbs;

            // With no rotation input, angular stays zero, but zero is still applied below.
            if (axisYawRel != 0.0f || axisPitchRel != 0.0f)
            {
                // The flag is named for the y axis, but it flips the pitch value.
                if (yAxisInversion_)
                    axisPitchRel = -axisPitchRel;

                       // Normalize angular force by current camera zoom.
                       float relative = 1.0f / Project.Configuration.ReferenceHeight;
                StillCamera camera = Siblings.TryGetItemOfType<StillCamera>();
                if (camera != null)
                    relative /= camera.ZoomFactorRatio;

                // Apply angular force (discarding invalid values in initial spike)
                if (e.FrameNumber > 1)
                {
                    // Dividing by TimeStep and then applying the force over TimeStep means the
                    // rotation per frame follows the input amount, not the frame rate.
                    angular.X += axisYawRel * (rotationSpeed_ * rotationSpeedFactor_ * relative / e.TimeStep);
                    angular.Y += axisPitchRel * (rotationSpeed_ * rotationSpeedFactor_ * relative / e.TimeStep);
                }
            }

            // Apply angular forces and adjust breath voice --------------------
            DivingPhysics.ApplyAngularForce(angular, e.TimeStep);
            // The voice is chosen with the same rule as the breathing rate, so the sound always
            // matches the gas being used.
            UpdateBreathVoice((force != Vector3.Zero) ?
                (emergency ? breathEmergencyVoice_ : breathDiveVoice_) :
                breathIdleVoice_);
        }

        /// <summary>
        /// Called when an <see cref="Axis"/> with the <see cref="Input.Axis.Deadzone"/>
        /// property set to a non-zero value has changed its state.
        /// </summary>
        /// <param name="e">A <see cref="AxisEventArgs"/> that contains the event
        /// data.</param>
        protected override void OnAxisChanged(AxisEventArgs e)
        {
            base.OnAxisChanged(e);

            // Skip input handling either if this component is disabled.
            if (!enabled_)
                return;

            // Exit early if the game's over.
            LevelManager levelManager =
                GameWorld.Components.TryGetItemOfType<LevelManager>();
            if (levelManager != null && levelManager.IsFinished)
                return;

            // If the perk menu is open, let it exclusively handle input.
            OnScreenDisplay onScreenDisplay =
                GameWorld.Components.TryGetItemOfType<OnScreenDisplay>();
            if (onScreenDisplay != null && onScreenDisplay.PerkMenuVisible)
                return;

            StillCamera camera = Siblings.TryGetItemOfType<StillCamera>();
            if (camera != null)
            {
                if (e.Bindings.Contains("TakeShot"))
                {
                    // The absolute value minus the last change gives the previous position of the
                    // trigger axis. A shot edge is detected when the axis crosses -0.5 in either
                    // direction.
                    float temp = e.AbsoluteNormalized - e.RelativeNormalized;
                    float abs = e.AbsoluteNormalized;
                    // Crossing down past -0.5 counts as a press. Auto focus shoots at once, and
                    // manual focus starts focusing.
                    if (temp > shotTrigger_ && abs <= shotTrigger_)
                    {
                        if (camera.FocusMode == FocusMode.Auto)
                            camera.TakeShot();
                        else
                            camera.StartFocusing();
                    }
                    else if (temp <= shotTrigger_ && abs > shotTrigger_)
                    {
                        if (camera.FocusMode == FocusMode.Manual)
                            camera.TakeShot();
                    }
                }
                else if (e.Bindings.Contains("Zoom"))
                {
                    // Only the sign of the change matters: each event zooms by one step, however
                    // large the movement.
                    if (e.Relative > 0)
                        camera.ZoomIn();
                    else if (e.Relative < 0)
                        camera.ZoomOut();
                }
            }
        }

        /// <summary>
        /// Called when a <see cref="Button"/> has switched from non-pressed
        /// to pressed state.
        /// </summary>
        /// <param name="e">A <see cref="ButtonEventArgs"/> that contains the
        /// event data.</param>
        protected override void OnButtonPressed(ButtonEventArgs e)
        {
            base.OnButtonPressed(e);

            // Skip input handling either if this component is disabled.
            if (!enabled_)
                return;

            // Exit early if the game's over.
            LevelManager levelManager =
                GameWorld.Components.TryGetItemOfType<LevelManager>();
            if (levelManager != null && levelManager.IsFinished)
                return;

            // If the perk menu is open, let it exclusively handle input.
            OnScreenDisplay onScreenDisplay =
                GameWorld.Components.TryGetItemOfType<OnScreenDisplay>();
            if (onScreenDisplay != null && onScreenDisplay.PerkMenuVisible)
                return;

            StillCamera camera = Siblings.TryGetItemOfType<StillCamera>();
            if (camera != null)
            {
                // The bindings are tested with else-if, so one event triggers at most one camera
                // action, and TakeShot wins.
                if (e.Bindings.Contains("TakeShot"))
                {
                    if (camera.FocusMode == FocusMode.Auto)
                        camera.TakeShot();
                    else
                        camera.StartFocusing();
                }
                else if (e.Bindings.Contains("ZoomIn"))
                    camera.ZoomIn();
                else if (e.Bindings.Contains("ZoomOut"))
                    camera.ZoomOut();
            }
        }

        /// <summary>
        /// Called when a <see cref="Button"/> has switched from pressed to
        /// non-pressed state.
        /// </summary>
        /// <param name="e">A <see cref="ButtonEventArgs"/> that contains the
        /// event data.</param>
        protected override void OnButtonReleased(ButtonEventArgs e)
        {
            base.OnButtonReleased(e);

            // Skip input handling either if this component is disabled.
            if (!enabled_)
                return;

            // Exit early if the game's over.
            LevelManager levelManager =
                GameWorld.Components.TryGetItemOfType<LevelManager>();
            if (levelManager != null && levelManager.IsFinished)
                return;

            // Handle flash toggling even while the perk menu is open.
            Flashlight flashlight = Siblings.TryGetItemOfType<Flashlight>();
            // A toggle fires on release, so holding the button does not flip the state repeatedly.
            if (flashlight != null && e.Bindings.Contains("Flashlight"))
                flashlight.TurnedOn = !flashlight.TurnedOn;

            // Handle record mode toggling even while the perk menu is open.
            StillCamera camera = Siblings.TryGetItemOfType<StillCamera>();
            if (camera != null && e.Bindings.Contains("Record"))
                camera.RecordMode = !camera.RecordMode;

            // If the perk menu is open, let it exclusively handle input.
            OnScreenDisplay onScreenDisplay =
                GameWorld.Components.TryGetItemOfType<OnScreenDisplay>();
            if (onScreenDisplay != null && onScreenDisplay.PerkMenuVisible)
                return;

            // Handle manual focusing mode gracefully.
            if (camera != null && e.Bindings.Contains("TakeShot") && camera.FocusMode == FocusMode.Manual)
                camera.TakeShot();
        }

        /// <summary>
        /// Switches the looping breath sound without cutting a breath short. A voice that should
        /// stop has Looping cleared, so it finishes its current cycle. The new voice starts only
        /// once all three are silent, so a change can take a few frames. With null, every voice
        /// just finishes its cycle and stays quiet.
        /// </summary>
        private void UpdateBreathVoice(Voice voice)
        {
            if (voice != breathIdleVoice_ && breathIdleVoice_.Playing)
                breathIdleVoice_.Looping = false;
            if (voice != breathDiveVoice_ && breathDiveVoice_.Playing)
                breathDiveVoice_.Looping = false;
            if (voice != breathEmergencyVoice_ && breathEmergencyVoice_.Playing)
                breathEmergencyVoice_.Looping = false;
            if (voice != null &&
                !breathIdleVoice_.Playing && !breathDiveVoice_.Playing && !breathEmergencyVoice_.Playing)
            {
                // Looping is set again because an earlier switch may have cleared it on this same
                // voice.
                voice.Looping = true;
                voice.Play();
            }
        }
        #endregion
    }
}

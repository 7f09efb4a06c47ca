using System;
using System.Collections.Generic;
using System.ComponentModel;
using Engine.Math;
using Engine.Graphics;
using Engine.Framework;

namespace Engine.ObjectSystem
{
    /// <summary>
    /// Component for particle emitters.
    /// </summary>
    /// <einheit>Neu erstellt: 1.7.0</einheit>
    [Category("Graphics")]
    [GameObjectComponent]
    public class ParticleEmitter : Component
    {
        #region Felder

        /// <summary>
        /// Shared empty list returned by Emitters while this component owns no emitters, so callers
        /// never get null. Callers must not add to it, since every instance returns it.
        /// </summary>
        private static List<Emitter> emptyEmitters_;

        private String emitterName_;
        /// <summary>
        /// Holds clones owned by this component; null means they have not been created yet, and an
        /// empty list means they were created and nothing matched the name.
        /// </summary>
        private List<Emitter> emitters_;
        private String spatialObjectName_;
        private Vector3 offset_;
        private Boolean on_ = true;
        private Boolean inheritVelocity_ = true;
        /// <summary>
        /// Set by Start and cleared by Stop and ClearEmitters; OnUpdate restarts emitters whenever
        /// the component is on but not started.
        /// </summary>
        private Boolean started_;

        #endregion

        #region Freigabe

        /// <summary>
        /// Releases the unmanaged resources used by an object and, optionally, releases the managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to
        /// release only unmanaged resources.</param>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // The clones are removed from the particle system and disposed before the
                // references are dropped, so none stay registered after disposal.
                ClearEmitters();
                emitterName_ = null;
                emitters_ = null;
                spatialObjectName_ = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Eigenschaften

        // NOTE: EmitterName is serializable.

        /// <summary>
        /// Gets or sets the particle emitter emitter name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        [Category("Emission")]
        [DisplayName("Emitter")]
        [DefaultValue(null)]
        [TypeConverter(typeof(EmitterNameOrGroupNameConverter))]
        public String EmitterName
        {
            get { return emitterName_; }
            set
            {
                if (emitterName_ != value)
                {
                    // Changing the name drops the current clones; the next update while turned on
                    // builds new ones for the new name.
                    ClearEmitters();
                    emitterName_ = value;
                }
            }
        }

        /// <summary>
        /// Gets the emitters.
        /// </summary>
        /// <value>
        /// The emitters.
        /// </value>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        [Browsable(false)]
        [NonSerializable]
        public IEnumerable<Emitter> Emitters
        {
            get
            {
                if (emitters_ == null)
                {
                    if (emptyEmitters_ == null)
                    {
                        emptyEmitters_ = new List<Emitter>();
                    }
                    return emptyEmitters_;
                }
                return emitters_;
            }
        }

        // NOTE: SpatialObjectName is serializable.

        /// <summary>
        /// Gets or sets the attachment spatial object name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        [Category("Source")]
        [DisplayName("SpatialObject")]
        [DefaultValue(null)]
        [TypeConverter(typeof(SpatialObjectNameConverter))]
        public String SpatialObjectName
        {
            get { return spatialObjectName_; }
            set
            {
                if (spatialObjectName_ != value)
                {
                    spatialObjectName_ = value;
                    // Reattaches existing emitters immediately; when there are no emitters yet
                    // this does nothing and Start applies the attachment later.
                    UpdateTransformAndVelocity();
                }
            }
        }

        /// <summary>
        /// Gets the attachment spatial object.
        /// </summary>
        /// <value>
        /// The spatial object.
        /// </value>
        /// <remarks>
        /// Normally SpatialObject is used. If null, this component's game object's spatial object is
        /// used. If that is also null, this component's game object's transformation is used.
        /// </remarks>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        [Browsable(false)]
        [NonSerializable]
        public SpatialObject SpatialObject
        {
            get { return FindSpatialObject(spatialObjectName_); }
        }

        /// <summary>
        /// Gets or sets the attachment spatial object relative transformation offset.
        /// </summary>
        /// <value>
        /// The offset.
        /// </value>
        /// <remarks>
        /// Offset is only used if attached object is not null.
        /// </remarks>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        [Category("Source")]
        [DefaultValue(typeof(Vector3), "0 0 0")]
        public Vector3 Offset
        {
            get { return offset_; }
            set
            {
                if (offset_ != value)
                {
                    offset_ = value;
                    UpdateTransformAndVelocity();
                }
            }
        }

        /// <summary>
        /// Gets or sets the particle emitter is on.
        /// </summary>
        /// <value>
        /// true if on, false if not.
        /// </value>
        /// <einheit>Geändert: 1.6.0</einheit>
        [Category("Emission")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DefaultValue(true)]
        public Boolean TurnedOn
        {
            get { return on_; }
            set
            {
                // Stored even when unchanged. Turning on does not start anything here: OnUpdate
                // calls Start on the next update.
                on_ = value;
                if (!on_)
                {
                    Stop();
                }
            }
        }

        /// <summary>
        /// Gets or sets the "InheritVelocity" flag.
        /// </summary>
        /// <value>
        /// true if inherit velocity, false if not.
        /// </value>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        [Category("Source")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DefaultValue(true)]
        public Boolean InheritVelocity
        {
            get { return inheritVelocity_; }
            set
            {
                if (inheritVelocity_ != value)
                {
                    inheritVelocity_ = value;
                    UpdateVelocity();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        /// true if this instance is active, false if not.
        /// </value>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        [NonSerializable]
        [Browsable(false)]
        public Boolean IsActive
        {
            get
            {
                if (emitters_ != null)
                {
                    foreach (var emitter in emitters_)
                    {
                        if (emitter.IsActive)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Turns this particle emitter on.
        /// </summary>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        public void TurnOn()
        {
            TurnedOn = true;
        }

        /// <summary>
        /// Turns this particle emitter off.
        /// </summary>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        public void TurnOff()
        {
            TurnedOn = false;
        }

        /// <summary>
        /// Resets this component.
        /// </summary>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        public void Reset()
        {
            if (emitters_ != null)
            {
                foreach (var emitter in emitters_)
                {
                    emitter.Reset();
                }
            }
        }

        #endregion

        #region Ereignisse

        /// <summary>
        /// Raises the <see cref="E:GameObjectChanged"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        protected override void OnGameObjectChanged(EventArgs e)
        {
            base.OnGameObjectChanged(e);

            UpdateTransformAndVelocity();
        }

        /// <summary>
        /// Raises the <see cref="E:GameObjectSpatialObjectChanged"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        protected override void OnGameObjectSpatialObjectChanged(EventArgs e)
        {
            base.OnGameObjectSpatialObjectChanged(e);

            UpdateTransformAndVelocity();
        }

        /// <summary>
        /// Raises the <see cref="E:GameWorldChanging"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        protected override void OnGameWorldChanging(EventArgs e)
        {
            base.OnGameWorldChanging(e);

            // Clones belong to the old world's particle system, so they are released before the
            // world changes and rebuilt in the new one.
            ClearEmitters();
        }

        /// <summary>
        /// Raises the <see cref="E:Update"/> event.
        /// </summary>
        /// <param name="e">The <see cref="Engine.Framework.UpdateEventArgs"/> instance containing the event data.</param>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        protected override void OnUpdate(UpdateEventArgs e)
        {
            base.OnUpdate(e);

            // Starting is deferred to the update so GameWorld and its particle system exist when
            // the emitters are cloned.
            if (on_ && !started_)
            {
                Start();
            }
        }

        /// <summary>
        /// Raises the <see cref="E:LateUpdate"/> event.
        /// </summary>
        /// <param name="e">The <see cref="Engine.Framework.UpdateEventArgs"/> instance containing the event data.</param>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        protected override void OnLateUpdate(UpdateEventArgs e)
        {
            base.OnLateUpdate(e);

            // NOTE: These calls are necessary because there are no notifications of changes to game object's velocity
            // and transformation.
            if (GameObject != null && GameObject.SpatialObject == null)
            {
                // With no spatial object the emitters follow the game object's own transformation,
                // which is copied every frame because changes to it are not reported.
                UpdateTransformAndVelocity();
            }
            else if (inheritVelocity_)
            {
                // With a spatial object the emitters follow through Parent, so only velocity needs
                // copying each frame.
                UpdateVelocity();
            }
        }

        #endregion

        #region Implementierung

        /// <summary>
        /// Starts this particle emitter.
        /// </summary>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        private void Start()
        {
            if (!started_)
            {
                // Clones are made once per emitter list; a restart after Stop reuses them and only
                // restarts them.
                if (emitters_ == null)
                {
                    emitters_ = new List<Emitter>();
                    if (!String.IsNullOrEmpty(emitterName_) && GameWorld != null &&
                        GameWorld.ParticleSystem != null)
                    {
                        var name = emitterName_;
                        // A single emitter with this name takes precedence; only when none exists
                        // is the name looked up as an emitter group.
                        var emitter = GameWorld.ParticleSystem.Emitters.TryGetNamedItem(name);
                        if (emitter != null)
                        {
                            var clone = emitter.Clone();
                            // Clones are detached from their group and added to the world's
                            // particle system as separate emitters, so this component can place
                            // and remove them on its own.
                            clone.GroupName = null;
                            emitters_.Add(clone);
                            GameWorld.ParticleSystem.Emitters.Add(clone);
                        }
                        else
                        {
                            var group = GameWorld.ParticleSystem.EmitterGroups.TryGetNamedItem(name);
                            if (group != null)
                            {
                                foreach (var emitter2 in group.Emitters)
                                {
                                    var clone = emitter2.Clone();
                                    clone.GroupName = null;
                                    emitters_.Add(clone);
                                    GameWorld.ParticleSystem.Emitters.Add(clone);
                                }
                            }
                        }
                    }
                }
                // Transformation and velocity are set before the emitters start, so the first
                // particles spawn at the right place.
                UpdateTransformAndVelocity();
                if (emitters_ != null)
                {
                    foreach (var emitter in emitters_)
                    {
                        emitter.Start();
                    }
                }
                // Marked started even when the list is empty, so a name that matches nothing is
                // not looked up again on every update.
                started_ = true;
            }
        }

        /// <summary>
        /// Stops this particle emitter.
        /// </summary>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        private void Stop()
        {
            if (started_)
            {
                if (emitters_ != null)
                {
                    foreach (var emitter in emitters_)
                    {
                        emitter.Stop();
                    }
                }
                started_ = false;
            }
        }

        /// <summary>
        /// Updates the transform and velocity.
        /// </summary>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        private void UpdateTransformAndVelocity()
        {
            if (emitters_ != null && GameObject != null)
            {
                var spatialObject = SpatialObject;
                foreach (var emitter in emitters_)
                {
                    emitter.Parent = spatialObject;
                    // When attached, the offset is local to the parent. Otherwise the world
                    // transform is computed directly, and the offset is concatenated only when it
                    // is non-zero so the common case copies the game object's transformation
                    // unchanged.
                    emitter.Transformation = spatialObject != null ? AffineTransform.Translation(offset_) :
                        offset_ != Vector3.Zero ? AffineTransform.Concat(AffineTransform.Translation(offset_),
                        GameObject.Transformation) : GameObject.Transformation;
                    // With InheritVelocity off, velocity is forced to zero instead of keeping the
                    // last inherited value.
                    emitter.Velocity = inheritVelocity_ ? GameObject.Velocity : Vector3.Zero;
                }
            }
        }

        /// <summary>
        /// Updates the velocity.
        /// </summary>
        /// <einheit>Geändert: 1.6.0</einheit>
        private void UpdateVelocity()
        {
            if (emitters_ != null && GameObject != null)
            {
                foreach (var emitter in emitters_)
                {
                    emitter.Velocity = inheritVelocity_ ? GameObject.Velocity : Vector3.Zero;
                }
            }
        }

        /// <summary>
        /// Clears the emitters.
        /// </summary>
        /// <einheit>Neu erstellt: 1.7.0</einheit>
        private void ClearEmitters()
        {
            if (emitters_ != null)
            {
                foreach (var emitter in emitters_)
                {
                    if (emitter.HasOwner)
                    {
                        // Emitters are removed from whatever collection currently owns them before
                        // disposal, so the particle system keeps no disposed emitter.
                        emitter.Owner.Emitters.Remove(emitter);
                    }
                    emitter.Dispose();
                }
                emitters_.Clear();
                emitters_ = null;
            }
            // Cleared even when there was no list, so the next update while turned on calls Start
            // and rebuilds the emitters.
            started_ = false;
        }

        /// <summary>
        /// An unknown or empty name falls back to the game object's own spatial object, which can
        /// itself be null.
        /// </summary>
        private SpatialObject FindSpatialObject(String name)
        {
            if (GameObject == null)
            {
                return null;
            }
            if (!String.IsNullOrEmpty(name) && GameObject.SpatialComponent != null)
            {
                var spatialObject = GameObject.SpatialComponent.FindAggregatedObjectByName(name);
                if (spatialObject != null)
                {
                    return spatialObject;
                }
            }
            return GameObject.SpatialObject;
        }

        #endregion
    }
}

using System;
using System.ComponentModel;
using Engine.Math;
using Engine.Graphics;
using Engine.Framework;

namespace Engine.ObjectSystem
{
    /// <summary>
    /// Renderer that renders models.
    /// </summary>
    /// <einheit>Neu erstellt: 1.0.0</einheit>
    [GameObjectComponent]
    public class RiggedMeshRenderer : MeshRenderer
    {
        #region Felder

        private AnimationBlender animationBlender_;
        /// <summary>
        /// Infinity is the default for both distances, so no distance limit applies until one is
        /// set.
        /// </summary>
        private Single skinningLodDistance_ = Single.PositiveInfinity;
        private Single skinningMaxDistance_ = Single.PositiveInfinity;

        #endregion

        #region Konstruktion

        /// <summary>
        /// Initializes a new instance of the <see cref="RiggedMeshRenderer"/> class.
        /// </summary>
        /// <einheit>Neu erstellt: 1.1.1048.0</einheit>
        public RiggedMeshRenderer()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RiggedMeshRenderer"/> class.
        /// </summary>
        /// <param name="modelPath">The model path.</param>
        /// <einheit>Neu erstellt: 1.1.1048.0</einheit>
        public RiggedMeshRenderer(String modelPath)
            : this()
        {
            ModelPath = modelPath;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RiggedMeshRenderer"/> class.
        /// </summary>
        /// <param name="model">The skinned model.</param>
        /// <einheit>Neu erstellt: 1.1.1048.0</einheit>
        public RiggedMeshRenderer(RiggedObject model)
            : this()
        {
            Model = model;
        }

        #endregion

        #region Freigabe

        /// <summary>
        /// Releases the unmanaged resources used by an object and, optionally, releases the pooled managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to
        /// release only unmanaged resources.</param>
        /// <einheit>Neu erstellt: 1.1.1048.0</einheit>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                animationBlender_ = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Gets or sets the skinning lod distance.
        /// </summary>
        /// <value>
        /// The skinning Lod Distance.
        /// </value>
        /// <einheit>Neu erstellt: 1.8.0</einheit>
        [DefaultValue(Single.PositiveInfinity)]
        [Category("Skinning")]
        public Single SkinningLodDistance
        {
            get { return skinningLodDistance_; }
            set
            {
                // Negative distances clamp to 0; the value is pushed to the model's rigged parts
                // at once and again whenever the model changes.
                skinningLodDistance_ = System.Math.Max(value, 0f);
                UpdateSkinningLodDistance(Model);
            }
        }

        /// <summary>
        /// Gets or sets the skinning maximum distance.
        /// </summary>
        /// <value>
        /// The skinning maximum distance.
        /// </value>
        /// <einheit>Neu erstellt: 1.8.0</einheit>
        [DefaultValue(Single.PositiveInfinity)]
        [Category("Skinning")]
        public Single SkinningMaxDistance
        {
            get { return skinningMaxDistance_; }
            set
            {
                skinningMaxDistance_ = System.Math.Max(value, 0f);
                UpdateSkinningMaxDistance(Model);
            }
        }

        /// <summary>
        /// Gets the motion mixer.
        /// </summary>
        /// <value>
        /// The motion mixer.
        /// </value>
        /// <einheit>Geändert: 1.8.0</einheit>
        [Browsable(false)]
        [NonSerializable]
        public MotionMixer MotionMixer
        {
            get
            {
                if (Model != null)
                {
                    // Returns the first MotionMixer among the model's controllers, or null when
                    // there is none or no model.
                    foreach (var controller in Model.Controllers)
                    {
                        if (controller is MotionMixer)
                        {
                            return (MotionMixer)controller;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the animation blender.
        /// </summary>
        /// <value>
        /// The animation blender.
        /// </value>
        /// <einheit>Neu erstellt: 1.4.1</einheit>
        [Browsable(false)]
        [NonSerializable]
        public AnimationBlender AnimationBlender
        {
            get
            {
                if (animationBlender_ == null)
                {
                    // Created on first access, starting at the world's current time or 0 without a
                    // world; it is bound to the rigged object current at that moment.
                    animationBlender_ = new AnimationBlender(RiggedObject, GameWorld != null ? GameWorld.Time : 0);
                }
                return animationBlender_;
            }
        }

        #endregion

        #region Ereignisse

        /// <summary>
        /// Raises the <see cref="E:ModelChanged"/> event.
        /// </summary>
        /// <einheit>Neu erstellt: 1.1.1048.0</einheit>
        protected override void OnModelChanged(EventArgs e)
        {
            base.OnModelChanged(e);

            // A new model does not inherit the previous one's settings, so both distances are
            // reapplied to it.
            UpdateSkinningLodDistance(Model);
            UpdateSkinningMaxDistance(Model);

            // The blender was bound to the old model, so it is dropped and built again on next
            // access.
            animationBlender_ = null;
        }

        /// <summary>
        /// Raises the <see cref="E:Update"/> event.
        /// </summary>
        /// <einheit>Neu erstellt: 1.3.0</einheit>
        protected override void OnUpdate(UpdateEventArgs e)
        {
            base.OnUpdate(e);

            // Time advances only once the blender has been created, so models that never use it
            // incur no per-frame cost.
            if (animationBlender_ != null)
            {
                animationBlender_.SetTime(e.Time);
            }
        }

        #endregion

        #region Implementierung

        /// <summary>
        /// Updates the skinning lod distance.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <einheit>Neu erstellt: 1.8.0</einheit>
        private void UpdateSkinningLodDistance(NullObject obj)
        {
            // Sets the distance on every rigged object found by recursing through aggregates;
            // other objects, and a null model, are ignored.
            if (obj is RiggedObject)
            {
                ((RiggedObject)obj).SkinningLodDistance = skinningLodDistance_;
            }
            else if (obj is Aggregate)
            {
                foreach (var child in ((Aggregate)obj).Objects)
                {
                    UpdateSkinningLodDistance(child);
                }
            }
        }

        /// <summary>
        /// Updates the skinning maximum distance.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <einheit>Neu erstellt: 1.8.0</einheit>
        private void UpdateSkinningMaxDistance(NullObject obj)
        {
            if (obj is RiggedObject)
            {
                ((RiggedObject)obj).SkinningMaxDistance = skinningMaxDistance_;
            }
            else if (obj is Aggregate)
            {
                foreach (var child in ((Aggregate)obj).Objects)
                {
                    UpdateSkinningMaxDistance(child);
                }
            }
        }

        #endregion
    }
}

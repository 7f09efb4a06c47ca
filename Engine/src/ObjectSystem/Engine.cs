/*
 * Defines game components. ParticleSystemRenderer owns at most one particle system, which it keeps
 * registered as a modifier of its game world's scene. It mirrors the system's settings in its own
 * fields: values set while no system is assigned are stored and later pushed into the next
 * assigned system, and each getter refreshes its field from the live system. CapsuleCollider
 * rebuilds its physics collider whenever a geometry setting actually changes. Depending on
 * FitToModel, it derives that collider from the game object's model or from its own center, axis,
 * height and radius.
 */
namespace Engine.ObjectSystem
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Engine.FileSystem;
    using Engine.Graphics;
    using Engine.Math;
    using Engine.Framework;

    [Category("Physics")]
    [GameObjectComponent]
    public class RigidBodyDynamics : Component
    {
        public RigidBodyDynamics()
        {
        }
    }

    [GameWorldComponent]
    [Category("Graphics")]
    public class ParticleSystemRenderer : Component
    {
        /// <summary>
        /// Cached settings. They are copied into every newly assigned particle system, and each
        /// property getter refreshes them from the live system, so the values are carried over when
        /// the system is replaced.
        /// </summary>
        private bool visible_ = true;

        /// <summary>
        /// Default visibility values. They are copied into each assigned particle system, and the
        /// ParticleSystem type defines what they mean.
        /// </summary>
        private float minVisibility_ = 2.0f;
        private float lowerTransition_ = 2.22222f;
        private float upperTransition_ = 900.0f;
        private float maxVisibility_ = 1000.0f;

        /// <summary>
        /// These limits are not enforced. OnUpdate only compares against them to append a warning
        /// to its debug report.
        /// </summary>
        private const int nEmittersMax = 4096;
        private const int nParticlesPerEmitterMax = 1048576;

        private RenderCategories renderCategory_ = RenderCategories.Default;
        private RenderLayers layerMask_ = RenderLayers.FX;

        /// <summary>
        /// The path is the editable, serializable source. particleSystem_ is loaded from it and is
        /// excluded from serialization.
        /// </summary>
        private string particleSystemPath_;
        private ParticleSystem particleSystem_;
        /// <summary>
        /// Default shader path, assigned to each particle system when it is attached.
        /// </summary>
        private string shaderPath_ = "shaders\\Particles.cgfx";
        private string shaderTechniqueName_;
        private Vector3 globalForce_;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Assigning through the property rather than the field removes the system from the
                // scene and disposes it.
                ParticleSystem = null;

                particleSystemPath_ = null;
                shaderPath_ = null;
                shaderTechniqueName_ = null;
            }

            base.Dispose(disposing);
        }

        [DisplayName("ParticleSystem")]
        [Category("Particle System")]
        [ParticleSystemPath]
        [Editor("Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
            "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, "
            + "PublicKeyToken=b03f5f7f11d50a3a")]
        public string ParticleSystemPath
        {
            get
            { return particleSystemPath_; }
            set
            {
                particleSystemPath_ = value;

                // A null or empty path clears the system. Any non-empty value loads a fresh
                // system, even if the path has not changed, and the ParticleSystem setter then
                // disposes the one it replaces.
                if (particleSystemPath_ != null && particleSystemPath_.Length > 0)
                {
                    ParticleSystem = AssetLoader.LoadParticleSystem(particleSystemPath_);
                }
                else
                {
                    ParticleSystem = null;
                }
            }
        }

        /// <summary>
        /// Assigning a system hands it to this renderer, which configures it, registers it in the
        /// scene and disposes it when it is replaced or cleared.
        /// </summary>
        [Browsable(false)]
        [NonSerializable]
        public ParticleSystem ParticleSystem
        {
            get
            { return particleSystem_; }
            set
            {
                // Reassigning the current instance does nothing, so a system is never disposed
                // while it is still being kept.
                if (particleSystem_ != value)
                {
                    // A system whose HasOwner is set is rejected. The check runs before the old
                    // system is touched, so after the exception the current system is still in
                    // place.
                    if (value != null && value.HasOwner)
                    {
                        throw new InvalidOperationException();
                    }

                    if (particleSystem_ != null)
                    {
                        // The old system is removed from the scene before it is disposed, so the
                        // scene does not keep a disposed modifier.
                        if (GameWorld != null)
                        {
                            GameWorld.Scene.Modifiers.Remove(particleSystem_);
                        }

                        particleSystem_.Dispose();
                        particleSystem_ = null;
                    }

                    particleSystem_ = value;

                    if (particleSystem_ != null)
                    {
                        // Stored settings are applied here, so values set while no system was
                        // assigned take effect. Simulation rate and gravity come from the project
                        // configuration instead of from this component.
                        particleSystem_.Enabled = visible_;
                        particleSystem_.SimulationRate = Project.Configuration.ParticleSimulationRate;
                        particleSystem_.Gravity = Project.Configuration.Gravity;
                        particleSystem_.GlobalForce = globalForce_;
                        particleSystem_.MinVisibility = minVisibility_;
                        particleSystem_.LowerTransition = lowerTransition_;
                        particleSystem_.UpperTransition = upperTransition_;
                        particleSystem_.MaxVisibility = maxVisibility_;
                        particleSystem_.Shader = shaderPath_;

                        // The technique name can only be set once the path assignment has produced
                        // a Shader object.
                        if (particleSystem_.Shader != null)
                            particleSystem_.Shader.TechniqueName = shaderTechniqueName_;

                        // The enums are passed as ints, and the RenderCategory and LayerMask
                        // getters cast them back.
                        particleSystem_.RenderCategory = (int)renderCategory_;
                        particleSystem_.LayerMask = (int)layerMask_;

                        // The system is registered only when the component is already in a world.
                        // Otherwise OnGameWorldChanged adds it later.
                        if (GameWorld != null)
                        {
                            GameWorld.Scene.Modifiers.Add(particleSystem_);
                        }
                    }
                }
            }
        }

        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
            "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, "
            + "PublicKeyToken=b03f5f7f11d50a3a")]
        [Category("Appearance")]
        public bool Visible
        {
            get
            {
                // The live Enabled flag overrides the cached field, so the reported value is the
                // system's own. The same read-back pattern is used by the visibility, render,
                // layer and force properties below.
                if (particleSystem_ != null)
                {
                    visible_ = particleSystem_.Enabled;
                }

                return visible_;
            }
            set
            {
                // The field is updated even without a system, so the value is applied when a
                // system is assigned.
                visible_ = value;

                if (particleSystem_ != null)
                {
                    particleSystem_.Enabled = value;
                }
            }
        }

        [Category("Appearance")]
        public float MinVisibility
        {
            get
            {
                if (particleSystem_ != null)
                {
                    minVisibility_ = particleSystem_.MinVisibility;
                }

                return minVisibility_;
            }
            set
            {
                minVisibility_ = value;

                if (particleSystem_ != null)
                {
                    particleSystem_.MinVisibility = minVisibility_;
                }
            }
        }

        [Category("Appearance")]
        public float LowerTransition
        {
            get
            {
                if (particleSystem_ != null)
                {
                    lowerTransition_ = particleSystem_.LowerTransition;
                }

                return lowerTransition_;
            }
            set
            {
                lowerTransition_ = value;

                if (particleSystem_ != null)
                {
                    particleSystem_.LowerTransition = lowerTransition_;
                }
            }
        }

        [Category("Appearance")]
        public float UpperTransition
        {
            get
            {
                if (particleSystem_ != null)
                {
                    upperTransition_ = particleSystem_.UpperTransition;
                }

                return upperTransition_;
            }
            set
            {
                upperTransition_ = value;

                if (particleSystem_ != null)
                {
                    particleSystem_.UpperTransition = upperTransition_;
                }
            }
        }

        [Category("Appearance")]
        public float MaxVisibility
        {
            get
            {
                if (particleSystem_ != null)
                {
                    maxVisibility_ = particleSystem_.MaxVisibility;
                }

                return maxVisibility_;
            }
            set
            {
                maxVisibility_ = value;

                if (particleSystem_ != null)
                {
                    particleSystem_.MaxVisibility = maxVisibility_;
                }
            }
        }

        [Category("Appearance")]
        [Editor("Gde.Editors.FlagsEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
            "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, "
            + "PublicKeyToken=b03f5f7f11d50a3a")]
        public RenderCategories RenderCategory
        {
            get
            {
                if (particleSystem_ != null)
                {
                    // This cast relies on the int stored in the system being a RenderCategories
                    // value; the setter always writes it that way.
                    renderCategory_ = (RenderCategories)particleSystem_.RenderCategory;
                }

                return renderCategory_;
            }
            set
            {
                renderCategory_ = value;

                if (particleSystem_ != null)
                {
                    particleSystem_.RenderCategory = (int)renderCategory_;
                }
            }
        }

        [Category("Appearance")]
        public RenderLayers LayerMask
        {
            get
            {
                if (particleSystem_ != null)
                {
                    layerMask_ = (RenderLayers)particleSystem_.LayerMask;
                }

                return layerMask_;
            }
            set
            {
                layerMask_ = value;

                if (particleSystem_ != null)
                {
                    particleSystem_.LayerMask = (int)layerMask_;
                }
            }
        }

        [Category("Material")]
        [Editor("Gde.Editors.PathEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
            "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, "
            + "PublicKeyToken=b03f5f7f11d50a3a")]
        [ShaderPath]
        [DisplayName("Shader")]
        public string ShaderPath
        {
            get
            { return shaderPath_; }
            set
            {
                // A new path assigns a new Shader, so the stored technique name is reapplied to
                // it.
                shaderPath_ = value;

                if (particleSystem_ != null)
                {
                    particleSystem_.Shader = shaderPath_;

                    if (particleSystem_.Shader != null)
                        particleSystem_.Shader.TechniqueName = shaderTechniqueName_;
                }
            }
        }

        [DisplayName("ShaderTechnique")]
        [Category("Material")]
        public string ShaderTechniqueName
        {
            get
            { return shaderTechniqueName_; }
            set
            {
                // The name is kept even when there is no system or shader. It is applied on the
                // next ShaderPath or ParticleSystem assignment.
                shaderTechniqueName_ = value;

                if (particleSystem_ != null && particleSystem_.Shader != null)
                    particleSystem_.Shader.TechniqueName = shaderTechniqueName_;
            }
        }

        [Browsable(false)]
        [NonSerializable]
        public Shader Shader
        {
            get
            {
                // Returns null when no system is assigned, instead of throwing.
                if (particleSystem_ == null) return null;
                return particleSystem_.Shader;
            }
        }

        [Category("Simulation")]
        public Vector3 GlobalForce
        {
            get
            {
                if (particleSystem_ != null)
                {
                    globalForce_ = particleSystem_.GlobalForce;
                }

                return globalForce_;
            }
            set
            {
                // This force is per component, unlike gravity, which comes from the project
                // configuration when a system is assigned.
                globalForce_ = value;

                if (particleSystem_ != null)
                {
                    particleSystem_.GlobalForce = globalForce_;
                }
            }
        }

        public void Show()
        {
            // Show and Hide go through Visible, so the cached flag and the system's Enabled flag
            // change together.
            Visible = true;
        }

        public void Hide()
        {
            Visible = false;
        }

        public void Emit(string name, AffineTransform transform)
        {
            // All three Emit overloads do nothing when no system is assigned. Their delay and
            // timespan arguments are forwarded unchanged.
            if (particleSystem_ != null)
            {
                particleSystem_.Emit(name, transform);
            }
        }

        public void Emit(string name, AffineTransform transform, float delay)
        {
            if (particleSystem_ != null)
            {
                particleSystem_.Emit(name, transform, delay);
            }
        }

        public void Emit(string name, AffineTransform transform, float delay, float timespan)
        {
            if (particleSystem_ != null)
            {
                particleSystem_.Emit(name, transform, delay, timespan);
            }
        }

        protected override void OnGameWorldChanging(EventArgs e)
        {
            // This pairs with OnGameWorldChanged. The system is removed from the current world's
            // scene here and added to the new world's scene there, so moving the component does
            // not leave it registered in the old world.
            base.OnGameWorldChanging(e);

            if (GameWorld != null && particleSystem_ != null)
            {
                GameWorld.Scene.Modifiers.Remove(particleSystem_);
            }
        }

        protected override void OnGameWorldChanged(EventArgs e)
        {
            base.OnGameWorldChanged(e);

            if (GameWorld != null && particleSystem_ != null)
            {
                GameWorld.Scene.Modifiers.Add(particleSystem_);
            }
        }

        protected override void OnUpdate(UpdateEventArgs e)
        {
            base.OnUpdate(e);

            // The report is produced only when the debug category selects this renderer.
            if (Debug.Category == DebugCategory.ParticleRenderer && particleSystem_ != null)
            {
                int maxParticlesPerEmitter = 0;

                foreach (Emitter emitter in particleSystem_.Emitters)
                {
                    // Keeps the largest particle count of any single emitter. For example,
                    // emitters holding 10, 250 and 40 particles give 250.
                    maxParticlesPerEmitter = System.Math.Max(maxParticlesPerEmitter, emitter.ParticleCount);
                }

                // Placeholders {1} and {4} receive either the warning text or an empty string. The
                // comparisons are strict, so exactly 4096 emitters produces no warning.
                Debug.WriteLine("EmitterCount={0}{1}\nEmitterGroupCount={2}\nMaxParticlesPerEmitter={3}{4}"
                    + "\nTotalParticleCount={5}\nParticleObjectCount={6}\nSimulationRate={7}",
                    particleSystem_.Emitters.Count,
                    particleSystem_.Emitters.Count > nEmittersMax ? " Maximum value exceeded!" : string.Empty,
                    particleSystem_.EmitterGroups.Count,
                    maxParticlesPerEmitter,
                    maxParticlesPerEmitter > nParticlesPerEmitterMax ? " Maximum value exceeded!" : string.Empty,
                    particleSystem_.ParticleCount,
                    particleSystem_.ObjectCount,
                    particleSystem_.SimulationRate);
            }
        }
    }

    /// <summary>
    /// Each geometry setter stores its value and calls UpdateCollider only when the value actually
    /// changes, so assigning the same value does not rebuild the collider.
    /// </summary>
    public class CapsuleCollider : CollisionComponent
    {
        private Vector3 center_;
        private Axis axis_ = Axis.Y;
        private float height_;
        private float radius_;
        private bool fitToModel_;
        private float surfaceLayerDepth_;

        [Category("Geometry")]
        public Vector3 Center
        {
            get
            { return center_; }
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
            get
            { return axis_; }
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
            get
            { return height_; }
            set
            {
                // Negative values are clamped to zero before the comparison. For example, setting
                // -3 when the height is already 0 compares 0 with 0, and nothing is rebuilt.
                if (height_ != System.Math.Max(value, 0.0f))
                {
                    height_ = System.Math.Max(value, 0.0f);
                    UpdateCollider();
                }
            }
        }

        [Category("Geometry")]
        public float Radius
        {
            get
            { return radius_; }
            set
            {
                if (radius_ != System.Math.Max(value, 0.0f))
                {
                    radius_ = System.Math.Max(value, 0.0f);
                    UpdateCollider();
                }
            }
        }

        [Category("Geometry")]
        [Editor("Gde.Editors.BooleanEditor, Gde, Culture=neutral, PublicKeyToken=57fda09c79888e11",
            "System.Drawing.Design.UITypeEditor, System.Drawing, Version=2.0.0.0, Culture=neutral, "
            + "PublicKeyToken=b03f5f7f11d50a3a")]
        public bool FitToModel
        {
            get
            { return fitToModel_; }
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
            get
            { return surfaceLayerDepth_; }
            set
            {
                // Not clamped. A negative depth shrinks the effective radius, and UpdateCollider
                // checks the resulting sum.
                if (surfaceLayerDepth_ != value)
                {
                    surfaceLayerDepth_ = value;
                    UpdateCollider();
                }
            }
        }

        protected override void OnGameObjectChanged(EventArgs e)
        {
            base.OnGameObjectChanged(e);

            // Only a model-fitted collider depends on the game object and its model, so the
            // explicit-dimension collider is not rebuilt here.
            if (fitToModel_)
            {
                UpdateCollider();
            }
        }

        protected override void OnGameObjectModelChanged(EventArgs e)
        {
            base.OnGameObjectModelChanged(e);

            if (fitToModel_)
            {
                UpdateCollider();
            }
        }

        /// <summary>
        /// Replaces Collider in one of two modes. With FitToModel set, the shape is derived from
        /// the model; otherwise it is built from the stored dimensions. Collider becomes null when
        /// neither mode can produce a shape.
        /// </summary>
        private void UpdateCollider()
        {
            if (fitToModel_)
            {
                if (GameObject != null && GameObject.Model != null)
                {
                    // In this mode center, axis, height and radius are ignored; only the surface
                    // layer depth is passed on.
                    Collider = Physics.Collider.FromGeometryOf(GameObject.Model, Physics.ShapeType.Capsule, surfaceLayerDepth_);
                }
                else
                {
                    Collider = null;
                }
            }
            else
            {
                // Needs a positive height and a positive effective radius. For example, radius 0.5
                // with depth -0.5 gives 0, which removes the collider, while radius 0.5 with depth
                // 0.1 builds a capsule of radius 0.6.
                if (height_ > 0.0f && radius_ + surfaceLayerDepth_ > 0.0f)
                {
                    Physics.Shape shape = new Physics.Shape(new Capsule(center_, axis_, height_,
                        radius_ + surfaceLayerDepth_));

                    // The collider takes the game object's name, or null when the component is not
                    // attached to an object.
                    Collider = new Physics.Collider(GameObject != null ? GameObject.Name : null, shape);
                }
                else
                {
                    Collider = null;
                }
            }
        }
    }
}
